/*
 * Carries the details of a failure during initialization: its message, title and cancel texts, the
 * exception with metadata, the kind of failure, and, on category pages, the category node being
 * loaded.
 */
using System;
using System.Collections.Generic;

namespace TaltaVex.Device.Model
{
    public class ErrorInitializingArgs
    {
        public string Message { get; set; }

        public Exception Exception { get; set; }

        public Dictionary<string, string> Metadata { get; set; }

        public ErrorInitializingType ErrorType { get; set; }

        public string Title { get; set; }

        public string CancelText { get; set; }

        /// <summary>The category node a category page was loading.</summary>
        public CategoryDetail CurrentCategoryPath { get; set; }
    }

    public enum ErrorInitializingType
    {
        Connectivity,
        Api,
        NullArgument
    }
}
