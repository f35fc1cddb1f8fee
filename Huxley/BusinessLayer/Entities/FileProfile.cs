/*
 * A company file profile holding only a settable feature-set mask.
 */
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.Huxley.BusinessLayer.Entities
{
    public class FileProfile : ISAPIFileProfile
    {
        public int FeatureSetMask { get; set; }
    }
}
