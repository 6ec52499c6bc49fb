/*
 * Holds one diagnostic entry whose severity and caption are always set, while the code, bounds,
 * exception and related object depend on which constructor is used. Constructors without a code
 * parameter store -1. Fields not given to a constructor keep their default values. All fields are
 * readonly, so an entry cannot change after it is built.
 */
using System;
using DiagnosticMessages;
using Geometry6;
using PAC.Validation;

namespace Diagnostics
{
    // Summary:
    //     The implementation of IDiagnosticEntry.
    class ReportIssue : IDiagnosticEntry
    {
        /// <summary>
        /// The content object the issue refers to; null unless a constructor taking obj was used.
        /// </summary>
        private readonly object obj;

        private readonly CheckSeverity severity;

        private readonly Rectangle2 bounds;

        /// <summary>
        /// Set to -1 by every constructor that takes no code.
        /// </summary>
        private readonly int code;

        private readonly string caption;

        private readonly Exception exception;

        internal ReportIssue(CheckSeverity severity, string caption)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = -1;
        }

        internal ReportIssue(CheckSeverity severity, string caption, object obj)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = -1;
            this.obj = obj;
        }

        internal ReportIssue(CheckSeverity severity, string caption, int code)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = code;
        }

        internal ReportIssue(CheckSeverity severity, string caption, int code, object obj)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = code;
            this.obj = obj;
        }

        /// <summary>
        /// Bounds locate the issue on the page; the object and exception stay null.
        /// </summary>
        internal ReportIssue(CheckSeverity severity, string caption, int code, Rectangle2 bounds)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = code;
            this.bounds = bounds;
        }

        internal ReportIssue(CheckSeverity severity, string caption, int code, Rectangle2 bounds, object obj)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = code;
            this.bounds = bounds;
            this.obj = obj;
        }

        /// <summary>
        /// Reports a failure caused by an exception, with no code or location.
        /// </summary>
        internal ReportIssue(CheckSeverity severity, string caption, Exception exception)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = -1;
            this.exception = exception;
        }

        /// <summary>
        /// The only constructor that sets every field.
        /// </summary>
        internal ReportIssue(CheckSeverity severity, string caption, Exception exception, int code, Rectangle2 bounds, object obj)
        {
            this.severity = severity;
            this.caption = caption;
            this.code = code;
            this.exception = exception;
            this.bounds = bounds;
            this.obj = obj;
        }

        public object Obj
        {
            get
            {
                return this.obj;
            }
        }

        public CheckSeverity Severity
        {
            get
            {
                return this.severity;
            }
        }

        /// <summary>
        /// Returns the default Rectangle2 value when no bounds were supplied.
        /// </summary>
        public Rectangle2 GetBounds()
        {
            return this.bounds;
        }

        public int GetCode()
        {
            return this.code;
        }

        public string Caption
        {
            get
            {
                return this.caption;
            }
        }

        /// <summary>
        /// Null unless one of the exception constructors was used.
        /// </summary>
        public Exception GetException()
        {
            return this.exception;
        }
    }
}
