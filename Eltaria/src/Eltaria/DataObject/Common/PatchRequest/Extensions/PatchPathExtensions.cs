namespace Eltaria.DataObject.Common.PatchRequest.Extensions
{
    public static class PatchPathExtensions
    {
        /// <summary>
        /// True when this segment of the path is filtered by at least one sub-attribute; false for a
        /// null path.
        /// </summary>
        public static bool HasSubAttributes(this PatchPath path)
        {
            return path != null && path.SubAttributes.Count > 0;
        }

        /// <summary>
        /// True when exactly one segment of the whole path (value paths included) filters on the
        /// sub-attribute name with this value.
        /// </summary>
        public static bool HasOneSubAttribute(this PatchPath path, string name, string value)
        {
            var count = 0;
            for (var segment = path; segment != null; segment = segment.ValuePath)
            {
                if (segment.SubAttributes.TryGetValue(name, out var segmentValue) && segmentValue == value)
                    count++;
            }

            return count == 1;
        }
    }
}
