using UnityEngine;

public class FpsCounter : MonoBehaviour {

	private int frame;
	private double frameStartTime;
	private float fps;
	private bool bShow;
	

	// Use this for initialization
	void Start () {
		frameStartTime = Time.realtimeSinceStartup;
		bShow = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Frames are counted against real time, so the count continues while the time scale is 0.
		frame++;

		//経過時間
		if((Time.realtimeSinceStartup - frameStartTime) > 1)
		{
			//1秒経ったらフレーム数を更新
			fps = frame;
			// fps is the raw frame count for a window just over one second, not divided by its
			// length; 61 frames in 1.01 s shows 61.00.
			frame = 0;
			frameStartTime = Time.realtimeSinceStartup;
		}

		// F12 toggles the label on and off.
		if(Input.GetKeyDown(KeyCode.F12))
		{
			if(bShow)
			{
				//非表示
				bShow = false;
			}
			else
			{
				//表示
				bShow = true;
			}
		}

	}
	
	void OnGUI()
	{
		if(bShow)
		{
			GUI.Label(new Rect(0,0,200,20), "FPS : " + fps.ToString("f2"));
		}
	}
}
