// Stands in for Unity's rendering objects (Renderer, SpriteRenderer, MeshRenderer, Material, Shader, Sprite): nothing is drawn, the state is kept.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        [SerializeField] int m_SortingOrder;
        bool ownMaterial;

        /// <summary>As in Unity, the first read after a material was assigned or copied makes this renderer its own copy.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial && m_Material != null)
                {
                    m_Material = Instantiate(m_Material);
                    ownMaterial = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                ownMaterial = false;
            }
        }

        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;

        public Material(Shader shader) { name = shader.name; }

        public Material(Material source)
        {
            name = source.name;
            m_Color = source.m_Color;
        }

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public sealed class Shader : Object
    {
        /// <summary>A shader of that name.</summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    /// <summary>A named placeholder: <c>new Sprite { name = "coin" }</c>.</summary>
    public sealed class Sprite : Object { }
}
