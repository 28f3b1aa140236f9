/*
 * Copies node and node category values between DTOs and wire messages in both directions, property
 * by property, with no conversion or checks. Each node method copies the same six properties:
 * category, centre X and Y, height, width and rotation. Each category method copies the same
 * three. A DTO sent out and read back therefore carries the same values for those properties.
 */
using Applications.SciencesAppsShared.GridAtlas.ServiceShared.Dto;

namespace Applications.SciencesAppsShared.GridAtlas.ServiceShared.TypeConversions
{
    public static class NodeDtoExtensions
    {
        /// <summary>
        /// A null nodeDto throws NullReferenceException when it is dereferenced. Only these six
        /// properties are sent.
        /// </summary>
        public static NodeMessage ToNodeMessage (this NodeDto nodeDto)
        {
            return new NodeMessage()
            {
                Category = nodeDto.Category,
                CenterX = nodeDto.CenterX,
                CenterY = nodeDto.CenterY,
                Height = nodeDto.Height,
                Width = nodeDto.Width,
                Rotation = nodeDto.Rotation
            };
        }        
        
        /// <summary>
        /// Carries the category's id, selection state and node count, and ToNodeCategoryDto
        /// reverses it.
        /// </summary>
        public static NodeCategoryMessage ToNodeCategoryMessage (this NodeCategoryDto nodeCategoryDto)
        {
            return new NodeCategoryMessage()
            {
                CategoryId = nodeCategoryDto.CategoryId,
                IsSelected = nodeCategoryDto.IsSelected,
                NrOfNodes = nodeCategoryDto.NrOfNodes,
            };
        }

        public static NodeDto ToNodeDto(this NodeMessage nodeMessage)
        {
            return new NodeDto()
            {
                CenterX = nodeMessage.CenterX,
                CenterY = nodeMessage.CenterY,
                Height = nodeMessage.Height,
                Width = nodeMessage.Width,
                Rotation = nodeMessage.Rotation,
                Category = nodeMessage.Category
            };
        }

        public static NodeCategoryDto ToNodeCategoryDto(this NodeCategoryMessage nodeCategoryMessage)
        {
            return new NodeCategoryDto()
            {
                CategoryId = nodeCategoryMessage.CategoryId,
                IsSelected = nodeCategoryMessage.IsSelected,
                NrOfNodes = nodeCategoryMessage.NrOfNodes,
            };
        }
    }
}
