using UnityEngine;

namespace PP
{
	/// <summary>
	/// The effect the layers belong to; Scale maps mesh-local units to world units.
	/// </summary>
	public class PhantomParticle : MonoBehaviour
	{
		public float Scale = 1f;
	}
}
