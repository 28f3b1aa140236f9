using Applications.SciencesAppsShared.DMP.BusinessLogic.Models;
using Core.Shared.DMPProxies.DMPv2.Interfaces;

namespace Applications.SciencesAppsShared.DMP.BusinessLogic.Extensions
{
    public static class DMPEntityExtensions
    {
        /// <summary>
        /// Copies the fields that a DMP V2 folder or activity shares with every entity model.
        /// </summary>
        public static T UpdateWithRaw<T>(this T entity, IDMPFolder raw) where T : DMPEntity
        {
            entity.Id = raw.Id;
            entity.Name = raw.Name;
            entity.Description = raw.Description;
            entity.CreatorName = raw.CreatorName;
            entity.CreationDate = raw.CreationDate;
            entity.UpdateDate = raw.UpdateDate;
            entity.ThumbnailId = raw.ThumbnailId;
            return entity;
        }

        /// <summary>
        /// The entity as the kind its caller knows it to be.
        /// </summary>
        public static T Cast<T>(this Interfaces.IDMPEntity entity) where T : Interfaces.IDMPEntity
        {
            return (T)entity;
        }
    }
}
