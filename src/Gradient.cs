/*
 * UI mesh effect that tints a graphic vertically, from bottomColor at the lowest vertex to
 * topColor at the highest, multiplied into each vertex's own color. ModifyMesh reads the triangle
 * stream, ModifyVertices recolors it in place, and the stream is written back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }

        var vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
        ModifyVertices(vertexList);
        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);
    }

    public void ModifyVertices(List<UIVertex> vertexList)
    {
        if (!IsActive())
        {
            return;
        }

        // Extreme seeds make the first vertex set both bounds.
        float bottomY = float.MaxValue;
        float topY = float.MinValue;

        for (int i = 0; i < vertexList.Count; i++)
        {
            UIVertex vertex = vertexList[i];
            float y = vertex.position.y;
            if (y > topY)
            {
                topY = y;
            }
            if (y < bottomY)
            {
                bottomY = y;
            }
        }

        float height = topY - bottomY;

        for (int i = 0; i < vertexList.Count; ++i)
        {
            UIVertex vertex = vertexList[i];
            // Position maps to 0..1, e.g. y 5 with bounds 0 and 10 gives 0.5, an even mix that
            // then scales the vertex color channel by channel.
            Color color = (Color)vertex.color * Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / height);
            // Converts the 0–1 channels back to bytes.
            vertex.color = new Color32((byte)(color.r * 255), (byte)(color.g * 255), (byte)(color.b * 255), (byte)(color.a * 255));
            vertexList[i] = vertex;
        }
    }
}
