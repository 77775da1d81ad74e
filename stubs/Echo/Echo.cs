// Stand-in for the Echo post-effects: nothing is drawn; a material swap and effects that are on or off.
using UnityEngine;

public class EchoGameObject : MonoBehaviour {
	public Material otherMaterial;

	/// <summary>Swaps the renderer's material with the other one held here.</summary>
	public void SwapMaterial () {
		Material current = renderer.material;
		renderer.material = otherMaterial;
		otherMaterial = current;
	}
}

public class EchoFXEvent {
	public static EchoFXEvent Dissolve_echoShader (EchoGameObject target, float from, float to, float seconds) => new EchoFXEvent();
}

public class EchoPFX {
	public readonly string group, effect;
	public bool running;

	public EchoPFX (string group, string effect) {
		this.group = group;
		this.effect = effect;
	}

	public void Start () => running = true;
	public void Stop () => running = false;
}
