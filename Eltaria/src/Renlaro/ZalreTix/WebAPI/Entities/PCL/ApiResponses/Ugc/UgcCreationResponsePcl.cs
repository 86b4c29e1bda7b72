/*
 * Response type that adds an optional InsertUgcErrorTypeSdo and fields about an existing post to
 * ControllerResponsePcl. Its static factories build preset instances.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc
{
    using System;

    using Eltaria.DataObject.Post.PostSoc;

    public class UgcCreationResponsePcl : ControllerResponsePcl
    {
        public InsertUgcErrorTypeSdo? InsertUgcErrorType { get; set; }

        public Guid? ExistingPostId { get; set; }

        public Eltaria.DataObject.Post.PostSocStateSdo? ExistingPostState { get; set; }

        /// <summary>
        /// Both flags default to false, and no constructor or factory sets them.
        /// </summary>
        public bool ExistingPostCanBeViewed { get; set; }

        public bool ExistingPostCanBeEditedByAuthor { get; set; }

        public UgcCreationResponsePcl()
        {
        }

        public UgcCreationResponsePcl(bool s)
            : base(s)
        {
        }

        public UgcCreationResponsePcl(bool s, string m)
            : base(s, m)
        {
        }

        /// <summary>
        /// Delegates to Error with a null m and InvalidRequest, so the response is built with s
        /// false.
        /// </summary>
        public static UgcCreationResponsePcl InvalidRequest()
        {
            return Error(null, InsertUgcErrorTypeSdo.InvalidRequest);
        }

        /// <summary>
        /// InsertUgcErrorType and the existing-post fields stay null.
        /// </summary>
        public static UgcCreationResponsePcl Successfull(string m)
        {
            return new UgcCreationResponsePcl(true, m);
        }

        public static UgcCreationResponsePcl Error(string m, InsertUgcErrorTypeSdo? errorType)
        {
            // The initializer runs after the constructor. A null errorType leaves
            // InsertUgcErrorType null.
            return new UgcCreationResponsePcl(false, m) { InsertUgcErrorType = errorType };
        }
    }
}
