using UnityEngine;

public class PlayerParticles : MonoBehaviour {

	public ParticleEmitter ring;

	// Called by SkateScript when a jump lands.
	public void PlayRing () {
		ring.Emit();
	}
}
