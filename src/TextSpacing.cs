/*
 * Shifts the character quads of a UI graphic sideways, each by the spacing times its quad number,
 * and writes the moved vertices back into the vertex helper.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1f;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        List<UIVertex> uiVertex = new List<UIVertex>();
        vh.GetUIVertexStream(uiVertex);

        for (int index = 6, maxIndex = vh.currentIndexCount; index < maxIndex; index++)
        {
            UIVertex temp = uiVertex[index];
            temp.position += new Vector3(_textSpacing * (index / 6), 0, 0);
            uiVertex[index] = temp;

            // Entries 0-2 and 4 of each six-entry stream quad are its four vertices; for example,
            // index 13 becomes vertex 9 and moves two spacings.
            if (index % 6 <= 2)
            {
                vh.SetUIVertex(temp, index / 6 * 4 + index % 6);
            }

            if (index % 6 == 4)
            {
                vh.SetUIVertex(temp, index / 6 * 4 + index % 6 - 1);
            }
        }
    }
}
