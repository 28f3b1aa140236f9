// Helper of the microscope access layer that no part holds: the post-load actions that a load can be
// asked to do, as its callers list them (they pass over None and All themselves).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL
{
    public static class PostLoadActionExtension
    {
        public static IEnumerable<PostLoadAction> GetAllOptionalPostLoadActions()
        {
            return Enum.GetValues(typeof(PostLoadAction)).Cast<PostLoadAction>();
        }
        
        /// <summary>Keeps only the requested actions that are also selectable.</summary>
        public static PostLoadAction CorrectActionFlags(this PostLoadAction postLoadAction, PostLoadAction selectable)
        {
            return postLoadAction & selectable;
        }
    }
}
