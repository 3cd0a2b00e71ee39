// Stand-in for Unity's rendering, particle and audio types: SpriteRenderer, ParticleSystem and
// AudioClip keep their values; nothing is drawn, emitted or heard.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        /// <summary>No particles exist here, so there is nothing to advance.</summary>
        public void Simulate(float t, bool withChildren, bool restart) { }
    }

    public sealed class AudioClip : Object { }
}
