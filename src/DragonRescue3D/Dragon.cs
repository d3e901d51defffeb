using UnityEngine;

namespace DragonRescue3D
{
	/// <summary>
	/// A dragon to rescue; with none left the level is complete.
	/// </summary>
	public class Dragon : MonoBehaviour
	{
	}
}
