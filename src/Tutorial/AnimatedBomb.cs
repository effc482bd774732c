/*
 * Plays a tutorial bomb's explosion. explode hides the sprite, runs the particle effect and calls
 * the optional callback once the effect ends. reset restores the sprite and hides the particles.
 */
namespace Tutorial
{
    using System;
    using UnityEngine;

    public class AnimatedBomb : MonoBehaviour
    {
        [System.Serializable]
        public struct References
        {
            public CFX_AutoDestructShuriken particles;
            public SpriteRenderer renderer;
        }

        public References refs;

        public void explode(Action onExplosionEnd = null)
        {
            refs.renderer.enabled = false;
            refs.particles.gameObject.SetActive(true);
            // Activating the particle object leaves it inactive in the hierarchy when a parent is
            // inactive; the callback is then invoked at once instead of after an effect.
            if (!refs.particles.gameObject.activeInHierarchy)
            {
                onExplosionEnd?.Invoke();
                return;
            }
            refs.particles.play(() =>
            {
                refs.particles.gameObject.SetActive(false);
                onExplosionEnd?.Invoke();
            });
        }

        public void reset()
        {
            // Adds 1000 to y on every call, so repeated resets add up.
            transform.position += new Vector3(0, 1000, 0);
            refs.renderer.enabled = true;
            refs.particles.gameObject.SetActive(false);
        }
    }
}
