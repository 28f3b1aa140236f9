/*
 * Declares the operations on the Dana category hierarchy. These read categories at each display
 * level or by position, list the grouping levels and create categories and varieties under a
 * parent with a color. They also check whether a name is already used under a given parent and
 * reorder categories.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Rendario.Applications.NanoMineral.BasicTypes.Models;

namespace Rendario.Mre.Business
{
    public interface IMineralGroupingBusiness
    {
        List<Category> GetAllDanaClasses();
        List<Category> GetDisplayDanaClasses();
        List<Category> GetDisplayDanaGroups();
        List<Category> GetDisplayDanaMinerals();
        List<Category> GetDisplayDanaVarieties();
        List<Category> GetDanaLevelOrderedByPosition(int orderLevel);
        List<GroupingLevel> GetGroupingLevels();
        Category CreateDanaCategory(string name, GroupingLevel level, Category parentCategory, Color color);
        Category CreateDanaVariety(string name, GroupingLevel varietyLevel, Category parentCategory, Color color, Mineral mineral);
        /// <summary>
        /// Name clashes are checked under the given parent category, so the same name may exist
        /// under different parents.
        /// </summary>
        bool DanaNameAlreadyExists(string danaName, Category parentCategory);
        bool DanaNameAlreadyExists(Category category, Category parentCategory);
        /// <summary>
        /// moveBeforeDestination chooses whether the source lands before or after the destination
        /// category.
        /// </summary>
        void MoveToIndex(Category categorySource, Category categoryDestination, bool moveBeforeDestination);
    }
}
