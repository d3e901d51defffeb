/*
 * Puts the rocket in its dormant state at start and, while it is positioning, hides the cursor and
 * fires it on a double click at a cost of 2000 points.
 */
using UnityEngine;

namespace DragonRescue3D
{
	public class RocketManager : MonoBehaviour
    {
		public Rocket Rocket;
		
		public Transform SliderOrigin;
		
		public Transform SliderEndPoint;
		
		public Texture2D ActiveCursor;

        public int cursorSizeX;

        public int cursorSizeY;
		
	
		void Start ()
		{
			Rocket.Deactivate();	
		}
		
		void OnDrawGizmos()
		{
			Gizmos.DrawLine(SliderOrigin.position, SliderEndPoint.position);	
		}
		
		void OnGUI()
		{
            Event ev = Event.current;
            
            // Once the rocket is destroyed none of this runs, so the cursor keeps its last
            // setting.
            if (this.Rocket != null)
            {
                if (ev.type  == EventType.MouseDown && Rocket.IsActive && ev.clickCount == 2)
                {
                    GamePlayManager.instance.AddScore(-2000);
                    Rocket.Fire();
                   
                }

                if (Rocket.IsActive)
                {
                    Screen.showCursor = false;
                }
                else
                {
                    Screen.showCursor = true;
                }
            }
			
		}
	}
}
