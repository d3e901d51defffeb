using UnityEngine;

namespace DragonRescue3D
{
	/// <summary>
	/// The end-of-level message, on the TextMesh of its own object.
	/// </summary>
	public class EndLvlMsg : MonoBehaviour
	{
		public void ShowLevelSucceeded()
		{
			GetComponent<TextMesh>().text = "Level complete!";
		}
		
		public void ShowLevelFailed(int remainingDragons)
		{
			GetComponent<TextMesh>().text = "Level failed: " + remainingDragons + " dragons left";
			// A failed level earns no stars and is not completed.
			Destroy(GetComponent<NextLvlBtn>());
		}
	}
}
