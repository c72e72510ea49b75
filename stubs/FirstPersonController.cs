// A plain stand-in for the engine maker's standard first-person controller: only the run speed that the scripts read.
namespace UnityStandardAssets.Characters.FirstPerson {
	public class FirstPersonController : UnityEngine.MonoBehaviour {
		public float m_RunSpeed;
	}
}
