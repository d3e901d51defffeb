/*
 * A rocket that sits dormant and hidden, follows the mouse along a slider line while positioning,
 * and once fired climbs each frame and destroys itself after _lifeTime seconds. Update acts on the
 * current state, while Activate, Deactivate and Fire switch the state and swap the fuse and
 * take-off sounds. Its destruction asks GamePlayManager to recheck the level.
 */
using UnityEngine;

namespace DragonRescue3D
{
	public class Rocket : MonoBehaviour
    {
		public Transform SliderOrigin;
		
		public Transform SliderEndPoint;

        RocketState State;
		
		public float _speed = 0.1F;
		
		public float _lifeTime = 2f;
		
		public AudioClip Fuse;

        public AudioClip TakeOff;
		
		private GamePlayManager _gamePlayManager;

        public GameObject doubleClick;

		// Properties
		
				
		public bool IsActive
		{
			get { return State == RocketState.Positioning; }
		}
		
		public bool HasFired
		{
			get { return State == RocketState.Firing; }	
		}
		
		public bool IsInactive
		{
			get { return State == RocketState.Dormant; }	
		}
		
        //MonoBehaviour messages

        void Start()
        {
            State = RocketState.Dormant;
            _gamePlayManager = FindObjectOfType(typeof(GamePlayManager)) as GamePlayManager;
        }
	
		void Update ()
		{
			if ( IsActive )
			{
				ClampRocketToSlider();
			}
			else if ( HasFired )
			{
                UpdateVerticalPosition();
			}
			else if ( IsInactive && gameObject.activeInHierarchy )
			{
				// Deactivate only sets the state, so the object is hidden on the next frame.
				gameObject.SetActive(false);
			}
		}
		
		void OnDestroy()
		{
			// Fire's delayed Destroy ends here, which lets a level fail once the rocket is gone.
			_gamePlayManager.UpdateStatus();
		}
		
		
		//Public methods
		
		public void Activate()
		{
			gameObject.SetActive(true);
			State = RocketState.Positioning;
			
			audio.clip = Fuse;
			audio.Play();
		}
		
		public void Deactivate()
		{
			State = RocketState.Dormant;
			
			audio.Stop();
		}
		
		public void Fire()
		{
            doubleClick.SetActive(false);
			State = RocketState.Firing;
			Destroy(gameObject, _lifeTime);
			
			audio.clip = TakeOff;
			audio.Play();

            Camera.main.GetComponent<ShakeCamera>().Shake();
		}
		
		private void ClampRocketToSlider()
		{
			Vector3 originPos = Camera.main.WorldToScreenPoint(SliderOrigin.position);
			Vector3 endPointPos = Camera.main.WorldToScreenPoint(SliderEndPoint.position);
			
			// The mouse's screen x as a fraction of the distance between the slider ends: ends at
			// 100 and 500 with the mouse at 300 give 0.5, the midpoint. Vector3.Lerp clamps this
			// to 0–1, so the rocket stays on the line.
			float prc = (Input.mousePosition.x - originPos.x)/(endPointPos.x - originPos.x);
			Vector3 pos = Vector3.Lerp(SliderOrigin.position, SliderEndPoint.position, prc);
			transform.position = pos;
		}
		
		private void UpdateVerticalPosition()
		{
			transform.Translate(Vector3.up * _speed);
		}
	}
}
