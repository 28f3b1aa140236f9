using System.Collections.Generic;

namespace ToolReadiness.Client.JsonPatch
{
    /// <summary>
    /// JSON Patch (RFC 6902) operations on a T.
    /// </summary>
    public interface IJsonPatchDocument<T>
    {
        IList<JsonPatchOperation> Operations { get; }

        string ToJson();
    }
}
