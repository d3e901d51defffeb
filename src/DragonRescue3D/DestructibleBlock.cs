using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DragonRescue3D
{
	/// <summary>
	/// A coloured block on the one-unit grid.
	/// </summary>
	public class DestructibleBlock : MonoBehaviour
	{
		public int colour;
		
		/// <summary>
		/// The other active blocks of the same colour one unit left, right, above or below.
		/// </summary>
		public IEnumerable<DestructibleBlock> FindAdjacentBlocks()
		{
			return FindObjectsOfType(typeof(DestructibleBlock)).Cast<DestructibleBlock>().Where(block =>
				block.colour == colour && Math.Abs(Vector3.Distance(block.transform.position, transform.position) - 1) < 0.01F);
		}
	}
}
