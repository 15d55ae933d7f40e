// Stand-in for the Unity engine: what is drawn (Renderer, SpriteRenderer, Material, Sprite, Texture, Texture2D, TextMesh, GUIText, ParticleEmitter). Nothing is drawn.
namespace UnityEngine;

public class Renderer : Component
{
    public bool enabled { get; set; } = true;
    public Material[] materials { get; set; } = { new Material() };

    public Material material
    {
        get => materials.Length > 0 ? materials[0] : null;
        set => materials[0] = value;
    }

    // Centre at the object's position, extents half its lossyScale.
    public Bounds bounds => transform.WorldBounds();

    // Each copy gets its own materials, so colouring one car leaves the others alone.
    internal override void OnCloned()
    {
        var own = new Material[materials.Length];
        for (int i = 0; i < own.Length; i++)
            own[i] = materials[i] == null ? null : (Material)materials[i].CloneShallow();
        materials = own;
    }
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite { get; set; }
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
}

public class Material : Object
{
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

    public void SetColor(string propertyName, Color color)
    {
        if (propertyName == "_Color") this.color = color;
    }
}

public class Sprite : Object { }

public class Texture : Object { }

public class Texture2D : Texture
{
    public Texture2D() { }
    public Texture2D(int width, int height) { }
}

public class TextMesh : Component
{
    public string text { get; set; } = "";
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
}

public class GUIText : Behaviour
{
    public string text { get; set; } = "";
    public int fontSize { get; set; }
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
}

public class ParticleEmitter : Component
{
    public bool emit { get; set; } = true;
}
