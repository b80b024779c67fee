using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Extensions/GUIWidgets/Effects/PolygonImage")]
[RequireComponent(typeof(Image))]
public class PolygonImage : BaseMeshEffect
{
    protected PolygonImage()
    {
    }

    public override void ModifyMesh(VertexHelper vh)
    {

        var image = GetComponent<Image>();
        if (image.type != Image.Type.Simple)
        {
            Debug.LogWarning("PolygonImage only support simple type image");
            return;
        }
        var sprite = image.overrideSprite;
        // A sprite with six triangle indices is a plain two-triangle quad, so the default quad
        // mesh is kept.
        if (sprite == null || sprite.triangles.Length == 6)
            return;

        if (vh.currentVertCount != 4)
        {
            Debug.LogWarning("PolygonImage origin image vert count is not 4!");
            return;
        }

        var vertex = new UIVertex();
        vh.PopulateUIVertex(ref vertex, 0);
        Vector2 bottomLeft = vertex.position;
        vh.PopulateUIVertex(ref vertex, 2);
        Vector2 topRight = vertex.position;

        // The quad is dropped so only the sprite's own outline geometry is emitted below.
        vh.Clear();

        int vertCount = sprite.vertices.Length;
        var vertices = sprite.vertices;
        float ppu = sprite.pixelsPerUnit;

        var color = image.color;
        var uv = sprite.uv;
        Vector2 size = topRight - bottomLeft;

        for (int i = 0; i < vertCount; i++)
        {
            // Sprite vertices are in world units about the sprite's pivot, so multiplying by
            // pixelsPerUnit and adding the pivot gives pixels in the sprite's rect; 0.5 units at
            // 100 ppu becomes 50. That rect is then spread over the image's own rect.
            Vector2 pixel = vertices[i] * ppu + sprite.pivot;
            vh.AddVert(new Vector2(bottomLeft.x + pixel.x / sprite.rect.width * size.x, bottomLeft.y + pixel.y / sprite.rect.height * size.y), color, uv[i]);
        }

        var triangles = sprite.triangles;
        for (int i = 0; i < triangles.Length; i = i + 3)
        {
            // Indices come in groups of three, one triangle each.
            vh.AddTriangle(triangles[i], triangles[i + 1], triangles[i + 2]);
        }
    }
}
