/*
 * Scrolls the renderer's main texture sideways while StartAnimation is set, by Time.time times
 * AnimationSpeed, negated when ToLeft is true.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour
{
		public bool StartAnimation;
		public bool ToLeft;
		public float offset;
		public float AnimationSpeed=1;

		void FixedUpdate ()
		{
				if (StartAnimation) {
						offset = Time.time * AnimationSpeed;
			
						if (ToLeft)
								offset *= -1;
			
						renderer.material.mainTextureOffset = new Vector2 (offset, renderer.material.mainTextureOffset.y);
			
						if (offset >= 10 || offset <= -10) {
								offset = 0;
						}

				}
		}
}
