using System.Collections.Generic;
using UnityEngine;

namespace PP
{
	/// <summary>
	/// A layer of an effect: its renderer data, its node modifiers and the space it simulates in.
	/// </summary>
	public class PPLayer
	{
		public enum ESimulatioSpace
		{
			Local,
			World,
		}

		public PPRendererData RendererData;
		public PhantomParticle Manager;
		public Camera MyCamera;
		public ESimulatioSpace SimulationSpace = ESimulatioSpace.Local;
		public List<NodeModifierData> Modifiers = new List<NodeModifierData>();

		/// <summary>
		/// The layer's modifier of that kind, or null when it has none.
		/// </summary>
		public NodeModifierData GetModifier(NodeModifierData.EType type)
		{
			return Modifiers.Find(m => m.Type == type);
		}
	}

	public class NodeModifierData
	{
		public enum EType
		{
			UV,
			Color,
			Scale,
		}

		public EType Type;
	}
}
