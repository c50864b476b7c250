using UnityEngine;

public class MooseGame : MonoBehaviour {

	GameManager gm;
	
	void Start () {
	
		//initialize stage
		FutileParams futileParams = new FutileParams(true, true, false, false);
		futileParams.AddResolutionLevel(Screen.width, 1f, 1f, ""); //no suffixes
		futileParams.origin = new Vector2(0f,0f);
		Futile.instance.Init(futileParams);

		//cache vars for current width/height of device
		float cWidth 	= Futile.screen.width;
		float cHeight 	= Futile.screen.height;

		bool wide = true;

		//if aspect ratio is too different than iPhone 5 than font
		//becomes an issue because text scales with Futile.screen.height	
		if(cWidth/cHeight < 1.64)
		{
			wide = false;
		}
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			// iPhone screens 600 wide or more keep their native Futile size.
			if(Futile.screen.width < 600)
			{
					Futile.screen.width 	= 960f;
					Futile.screen.height 	= 640f;
					Futile.screen.halfWidth = 480f;
					Futile.screen.halfHeight = 320f;
			}
		}
		//for other devices, set screen width by aspect ratio
		else
		{
			if(wide)
			{
				Futile.screen.width = 1136;
			}
			else
			{
				Futile.screen.width = 960;
			}
		
			//init width/height
			Futile.screen.height 	= 640f;
			Futile.screen.halfWidth = Futile.screen.width/2f;
			Futile.screen.halfHeight = Futile.screen.height/2f;
		}
		
		gm = new GameManager();
		
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			if(Screen.width < 600)
			{
				// This scale maps the fixed design size to real pixels. For example, a 480 by 320
				// screen gives 0.5, 0.5.
				gm.setScale(cWidth/960f, cHeight/640);
			}
		}
		//for other devices, scale by aspect ratio
		else
		{
			if(wide)
			{
				gm.setScale(cWidth/1136f, cHeight/640);
			}
			else
			{
				gm.setScale(cWidth/960f, cHeight/640);
			}
		}
		
		
		Futile.stage.AddChild(gm);
	}
	
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		
		gm.Update(Time.deltaTime);
	}
}
