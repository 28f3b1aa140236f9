/*
 * Converts node and node-category data both ways between the Dto types and the message types. Each
 * direction copies the same fields: category, center, size and rotation for a node, and id,
 * selection and node count for a category. No direction checks for null, so the argument must be
 * present.
 */
namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.Extensions
{
  public static class NodeDtoExtensions
  {
    public static NodeMessage ToNodeMessage(this Dto.NodeDto nodeDto)
    {
      return new NodeMessage
      {
        Category = nodeDto.Category,
        CenterX = nodeDto.CenterX,
        CenterY = nodeDto.CenterY,
        Height = nodeDto.Height,
        Width = nodeDto.Width,
        Rotation = nodeDto.Rotation
      };
    }

    public static NodeCategoryMessage ToNodeCategoryMessage(this Dto.NodeCategoryDto nodeCategoryDto)
    {
      return new NodeCategoryMessage
      {
        CategoryId = nodeCategoryDto.CategoryId,
        IsSelected = nodeCategoryDto.IsSelected,
        NrOfNodes = nodeCategoryDto.NrOfNodes
      };
    }

    /// <summary>
    /// This is the reverse of ToNodeMessage. It assigns the same six fields, listed in a different
    /// order, which has no effect on the result.
    /// </summary>
    public static Dto.NodeDto ToNodeDto(this NodeMessage nodeMessage)
    {
      return new Dto.NodeDto
      {
        CenterX = nodeMessage.CenterX,
        CenterY = nodeMessage.CenterY,
        Height = nodeMessage.Height,
        Width = nodeMessage.Width,
        Rotation = nodeMessage.Rotation,
        Category = nodeMessage.Category,
      };
    }

    public static Dto.NodeCategoryDto ToNodeCategoryDto(this NodeCategoryMessage nodeCategoryMessage)
    {
      return new Dto.NodeCategoryDto
      {
        CategoryId = nodeCategoryMessage.CategoryId,
        IsSelected = nodeCategoryMessage.IsSelected,
        NrOfNodes = nodeCategoryMessage.NrOfNodes
      };
    }
  }
}
