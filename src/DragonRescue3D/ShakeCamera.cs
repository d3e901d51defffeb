using UnityEngine;

namespace DragonRescue3D
{
	/// <summary>
	/// Shakes the camera's object up and down for half a second, then puts it back.
	/// </summary>
	public class ShakeCamera : MonoBehaviour
	{
		private Vector3 _restPosition;
		
		private float _endTime;
		
		private float _offset = 0.1F;
		
		private bool _shaking;
		
		/// <summary>
		/// A Shake during a shake lasts on from then.
		/// </summary>
		public void Shake()
		{
			if (!_shaking)
			{
				_restPosition = transform.position;
			}
			_shaking = true;
			_endTime = Time.time + 0.5F;
		}
		
		void Update()
		{
			if (_shaking)
			{
				_shaking = Time.time < _endTime;
				_offset = -_offset;
				transform.position = _shaking ? _restPosition + Vector3.up * _offset : _restPosition;
			}
		}
	}
}
