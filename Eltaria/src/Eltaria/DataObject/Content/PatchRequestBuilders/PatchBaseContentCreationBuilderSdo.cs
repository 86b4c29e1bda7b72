/*
 * Builds a patch request for content creation by collecting operations on one request object
 * through chained calls, then hands that object out from Build. Every public method first calls
 * InitializeRequest, which asks the subclass to create the request only when none is held. Date
 * methods add at most one operation per kind and keep the first value given. Channel and category
 * ids share one set of rules: single add or remove calls merge into one operation per kind, and
 * clashing kinds on the same field throw InvalidOperationException. Build clears the held request,
 * so the next call starts a new one.
 */
using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Common.PatchRequest.Extensions;
using Eltaria.DataObject.Content.PatchRequestBuilders.Extensions;
using Eltaria.DataObject.Extensions;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Content.PatchRequestBuilders
{
    public abstract class PatchBaseContentCreationBuilderSdo<TRequest> where TRequest : PatchBaseContentCreationSdo
    {
        /// <summary>
        /// The request being built. It is null after Build until the next method call recreates it,
        /// and every operation added by this class goes into its Operations list.
        /// </summary>
        protected TRequest Request;

        /// <summary>
        /// Subclasses create the concrete TRequest here. The methods below dereference Request
        /// right after InitializeRequest, so they rely on this leaving Request non-null.
        /// </summary>
        protected abstract void InitializeRequestImpl();

        /// <summary>
        /// Calls InitializeRequest at once, so a fresh builder already holds a request before any
        /// chained call.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo()
        {
            InitializeRequest();
        }

        /// <summary>
        /// The null check keeps repeated calls from replacing a request that already holds
        /// operations. Only a null Request, after construction or after Build, reaches
        /// InitializeRequestImpl.
        /// </summary>
        protected void InitializeRequest()
        {
            if (Request == null)
            { 
                InitializeRequestImpl();
            }
        }

        /// <summary>
        /// A second call does not update the date. ReplacePublicationStartDate(d1) followed by
        /// ReplacePublicationStartDate(d2) leaves one operation holding d1.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> ReplacePublicationStartDate(DateTime publicationStartDate)
        {
            InitializeRequest();

            if (!Request.HasReplacePublicationStartDateOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, "publicationStartDate")
                {
                    Values = publicationStartDate
                });
            }


            return this;
        }

        /// <summary>
        /// Adds at most one add operation on publicationEndDate. Later calls are ignored, as for
        /// the start date.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> AddPublicationEndDate(DateTime publicationEndDate)
        {
            InitializeRequest();

            if (!Request.HasAddPublicationEndDateOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Add, "publicationEndDate")
                {
                    Values = publicationEndDate
                });
            }


            return this;
        }

        /// <summary>
        /// Even though this is a remove, the given date is stored as the operation's value. Only
        /// the first call adds an operation.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemovePublicationEndDate(DateTime publicationEndDate)
        {
            InitializeRequest();

            if (!Request.HasRemovePublicationEndDateOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Remove, "publicationEndDate")
                {
                    Values = publicationEndDate
                });
            }


            return this;
        }

        /// <summary>
        /// The replace, add and remove methods for publicationEndDate are not checked against one
        /// another, so all three kinds may sit in the same request.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> ReplacePublicationEndDate(DateTime publicationEndDate)
        {
            InitializeRequest();

            if (!Request.HasReplacePublicationEndDateOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, "publicationEndDate")
                {
                    Values = publicationEndDate
                });
            }


            return this;
        }

       
        /// <summary>
        /// Merges every single-id removal into one remove operation on channelIds. An empty Guid is
        /// rejected before the request is touched.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemoveChannelId(Guid channelId)
        {
            if(channelId == Guid.Empty)
                throw new InvalidOperationException("Impossible de supprimer un channelId empty");

            InitializeRequest();

            // Reuses the existing remove operation if there is one, so the conflict checks below
            // run only when that operation is first created.
            var operation = Request.GetRemoveSelectedChannelsOperation();
            if(operation == null)
            {
                // A selected remove may not follow a replace or a removeAll on channelIds. An add
                // operation on the same field is not checked here, so add and remove may coexist.
                if (Request.HasReplaceChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de remove sur channelIds");

                if (Request.HasRemoveAllChannelsOperationOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de remove et de removeAll sur channelIds");

                operation = new PatchOperationCombined(OperationName.Remove, "channelIds");
                Request.Operations.Add(operation);
            }


            // Appends to the ids already stored. RemoveChannelId(A) then RemoveChannelId(B) leaves
            // [A, B]. Duplicates are not filtered, so removing A twice gives [A, A].
            List<Guid> values = new List<Guid>();
            if (operation.Value != null)
                values = operation.GetValueAsGuidsList();

            values.Add(channelId);
            operation.Values = values;

            return this;
        }
        /// <summary>
        /// Removing every channel is a remove operation on channelIds with no value. It is refused
        /// when any replace, add or selected remove on channelIds already exists, and it is added
        /// once however often this is called.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemoveAllChannelIds()
        {
            InitializeRequest();

            if (!Request.HasRemoveAllChannelsOperationOperation())
            {
                if (Request.HasReplaceChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de removeAll sur channelIds");

                if (Request.HasAddSelectedChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de add et de removeAll sur channelIds");

                if (Request.HasRemoveSelectedChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de remove et de removeAll sur channelIds");

                var operation = new PatchOperationCombined(OperationName.Remove, "channelIds");
                Request.Operations.Add(operation);
            }

            return this;
        }

        /// <summary>
        /// An empty array throws before any change. Each id then goes through RemoveChannelId in
        /// order, so an empty Guid partway through throws after the earlier ids are already stored
        /// in the request.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemoveSelectedChannelIds(Guid[] channelIdsToRemove)
        {
            if (channelIdsToRemove.Length == 0)
                throw new InvalidOperationException("Impossible de supprimer un tableau vide de channelIds");

            foreach (var channelId in channelIdsToRemove.Safe())
                RemoveChannelId(channelId);

            return this;
        }

        /// <summary>
        /// The add counterpart of RemoveChannelId. All single-id adds collect into one add
        /// operation on channelIds, and an empty Guid throws before the request is touched.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> AddChannelId(Guid channelId)
        {
            if (channelId == Guid.Empty)
                throw new InvalidOperationException("Impossible d'ajouter un channelId empty");

            InitializeRequest();

            var operation = Request.GetAddSelectedChannelsOperation();
            if (operation == null)
            {
                // An add clashes only with replace and removeAll on channelIds, and these checks
                // run only when the add operation is first created.
                if(Request.HasReplaceChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de add sur channelIds");

                if (Request.HasRemoveAllChannelsOperationOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de add et de removeAll sur channelIds");

                operation = new PatchOperationCombined(OperationName.Add, "channelIds");
                Request.Operations.Add(operation);
            }

            
            // Same merge as for removals. AddChannelId(A) then AddChannelId(B) leaves the add
            // operation holding [A, B].
            List<Guid> values = new List<Guid>();
            if(operation.Value != null)
                values = operation.GetValueAsGuidsList();

            values.Add(channelId);
            operation.Values = values;

            return this;
        }

        /// <summary>
        /// An empty array is rejected. Otherwise this loops through AddChannelId, so an empty Guid
        /// midway leaves the ids before it already added.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> AddSelectedChannelIds(Guid[] channelIdsToAdd)
        {
            if (channelIdsToAdd.Length == 0)
                throw new InvalidOperationException("Impossible d'ajouter un tableau vide de channelIds");

            foreach (var channelId in channelIdsToAdd.Safe())
                AddChannelId(channelId);

            return this;
        }

        /// <summary>
        /// A replace sets the whole channel list and excludes add, remove and removeAll on
        /// channelIds. Unlike the selected add and remove methods, this does not check the array's
        /// length. Once a replace exists, later calls are ignored and the first array is kept.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> ReplaceChannelIds(Guid[] channelIdsToReplace)
        {
            InitializeRequest();

            if (!Request.HasReplaceChannelsOperation())
            {
                if (Request.HasAddSelectedChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de add sur channelIds");

                if (Request.HasRemoveSelectedChannelsOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de remove sur channelIds");

                if (Request.HasRemoveAllChannelsOperationOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de removeAll sur channelIds");

                var operation = new PatchOperationCombined(OperationName.Replace, "channelIds")
                {
                    Values = channelIdsToReplace
                };

                Request.Operations.Add(operation);
            }
           

            return this;
        }

        /// <summary>
        /// Mirrors RemoveChannelId for categoryIds. Single removals collect in one remove
        /// operation, and an empty Guid throws before the request is touched.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemoveCategoryId(Guid categoryId)
        {
            if (categoryId == Guid.Empty)
                throw new InvalidOperationException("Impossible de supprimer un categoryId empty");

            InitializeRequest();

            var operation = Request.GetRemoveSelectedCategoriesOperation();
            if (operation == null)
            {
                // Checked only when the remove operation is first created. Replace and removeAll
                // clash with a selected remove, and an add on categoryIds is not checked.
                if (Request.HasReplaceCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de remove sur categoryIds");

                if (Request.HasRemoveAllCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de remove et de removeAll sur categoryIds");

                operation = new PatchOperationCombined(OperationName.Remove, "categoryIds");
                Request.Operations.Add(operation);
            }


            // Appends to the stored category ids without removing duplicates.
            List<Guid> values = new List<Guid>();
            if (operation.Value != null)
                values = operation.GetValueAsGuidsList();

            values.Add(categoryId);
            operation.Values = values;

            return this;
        }

        /// <summary>
        /// Adds a value-less remove on categoryIds at most once. It is refused if a replace, add or
        /// selected remove on categoryIds is already present.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemoveAllCategoryIds()
        {
            InitializeRequest();

            if (!Request.HasRemoveAllCategoriesOperation())
            {
                if (Request.HasReplaceCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de removeAll sur categoryIds");

                if (Request.HasAddSelectedCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de add et de removeAll sur categoryIds");

                if (Request.HasRemoveSelectedCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de remove et de removeAll sur categoryIds");

               
                var operation = new PatchOperationCombined(OperationName.Remove, "categoryIds");
                Request.Operations.Add(operation);
            }

            return this;
        }

        /// <summary>
        /// Rejects an empty array, then removes ids one by one. An invalid id midway leaves the
        /// earlier ones in the request.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> RemoveSelectedCategoryIds(Guid[] categoryIdsToRemove)
        {
            if (categoryIdsToRemove.Length == 0)
                throw new InvalidOperationException("Impossible de supprimer un tableau vide de categoryIds");

            foreach (var categoryId in categoryIdsToRemove.Safe())
                RemoveCategoryId(categoryId);

            return this;
        }

        /// <summary>
        /// Mirrors AddChannelId for categoryIds. All single adds merge into one add operation, and
        /// an empty Guid throws before the request is touched.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> AddCategoryId(Guid categoryId)
        {
            if (categoryId == Guid.Empty)
                throw new InvalidOperationException("Impossible d'ajouter un categoryId empty");

            InitializeRequest();

            var operation = Request.GetAddSelectedCategoriesOperation();
            if (operation == null)
            {
                // Only replace and removeAll block an add, and only when the add operation is
                // first created.
                if (Request.HasReplaceCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de add sur categoryIds");

                if (Request.HasRemoveAllCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de add et de removeAll sur categoryIds");

                operation = new PatchOperationCombined(OperationName.Add, "categoryIds");
                Request.Operations.Add(operation);
            }


            // Appends to the existing list. Adding X then Y gives [X, Y].
            List<Guid> values = new List<Guid>();
            if (operation.Value != null)
                values = operation.GetValueAsGuidsList();

            values.Add(categoryId);
            operation.Values = values;

            return this;
        }

        /// <summary>
        /// Rejects an empty array, then forwards each id to AddCategoryId in order, so a failure
        /// midway keeps the ids added before it.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> AddSelectedCategoryIds(Guid[] categoryIdsToAdd)
        {
            if (categoryIdsToAdd.Length == 0)
                throw new InvalidOperationException("Impossible d'ajouter un tableau vide de categoryIdsToAdd");

            foreach (var categoryId in categoryIdsToAdd.Safe())
                AddCategoryId(categoryId);

            return this;
        }

        /// <summary>
        /// The first replace on categoryIds wins and excludes add, remove and removeAll on the same
        /// field. An empty array is not rejected here.
        /// </summary>
        public PatchBaseContentCreationBuilderSdo<TRequest> ReplaceCategoryIds(Guid[] categoryIdsToReplace)
        {
            InitializeRequest();

            if (!Request.HasReplaceCategoriesOperation())
            {
                if (Request.HasAddSelectedCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de add sur categoryIds");

                if (Request.HasRemoveSelectedCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de remove sur categoryIds");

                if (Request.HasRemoveAllCategoriesOperation())
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de removeAll sur categoryIds");

                var operation = new PatchOperationCombined(OperationName.Replace, "categoryIds")
                {
                    Values = categoryIdsToReplace
                };

                Request.Operations.Add(operation);
            }


            return this;
        }

        /// <summary>
        /// Hands out the request and sets the field to null, so later builder calls build a new
        /// request instead of changing the returned one. Two Build calls in a row each return their
        /// own request.
        /// </summary>
        public TRequest Build()
        {
            // Makes sure Build returns a request even right after a previous Build.
            InitializeRequest();

            var request = Request;

            Request = null;

            return request;
        }
    }
}
