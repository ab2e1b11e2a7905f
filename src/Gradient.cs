/*
 * Recolors the vertices of a UI Text mesh so each glyph fades toward bottomColor. Three of the six
 * vertices in each quad take that color and the rest keep the text's own color.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 挂在文本上，将 文本的 颜色 和 渐变颜色（填充）融合 需要配合 使用 Outline 描边使用
/// </summary>
[AddComponentMenu ( "UI/Effects/Gradient" )]
public class Gradient:BaseMeshEffect {//修改顶点颜色,全屏灰度用到的是Shader
  UnityEngine.Color32 topColor = Color.white;
  [SerializeField] UnityEngine.Color32 bottomColor = Color.black;

  /// <summary>
  /// Runs when the graphic rebuilds its mesh. It flattens the mesh into a triangle list, recolors
  /// that list, then replaces the mesh with the edited list.
  /// </summary>
  public override void ModifyMesh(VertexHelper vh) {
    if(!IsActive()) {
      return;
    }

    topColor = GetComponent<Text>().color;

    List<UIVertex> vertexList = new List<UIVertex>();
    vh.GetUIVertexStream(vertexList);
    ModifyVertices(vertexList);
    vh.Clear();
    vh.AddUIVertexTriangleStream(vertexList);
  }

  public void ModifyVertices(List<UIVertex> vertexList) {
    if(!IsActive()) {
      return;
    }

    var count = vertexList.Count;
    if(count > 0) {
      // The triangle stream has six vertices per quad, and integer division drops any trailing
      // partial group. For example, 20 vertices give 3 quads, and the last 2 vertices are left
      // alone.
      for(int i = 0; i < count / 6; i++) {
        UIVertex uiVertex = vertexList[i * 6 + 2];
        uiVertex.color = bottomColor;
        vertexList[i * 6 + 2] = uiVertex;
        uiVertex = vertexList[i * 6 + 3];
        uiVertex.color = bottomColor;
        vertexList[i * 6 + 3] = uiVertex;
        uiVertex = vertexList[i * 6 + 4];
        uiVertex.color = bottomColor;
        vertexList[i * 6 + 4] = uiVertex;
      }
    }
  }
}
