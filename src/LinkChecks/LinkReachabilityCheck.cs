/*
 * Checks link annotations by sending HTTP GET requests to their URIs and reports failures or
 * warnings when the document ends. ReportElement starts one request per element whose first
 * annotation-holder kid holds a link with a URI action. It stores each pending task with its
 * annotation. OnDocumentEnd waits on each task in the order added, fails unreachable links, warns
 * when redirects run out, and counts a pass if no issues arose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Annotations.Core;
using Annotations.Link;
using Annotations.Uri;
using AnnotationHolders;
using TagRoleChecks;
using Roles;
using Tagging;

namespace LinkChecks
{
	class LinkReachabilityCheck : TagRoleCheck
	{
		private readonly HttpClient _httpClient = new HttpClient();

		/// <summary>
		/// Link elements are checked with the client the caller hands in.
		/// </summary>
		public LinkReachabilityCheck(HttpClient httpClient)
			: base(RoleName.Grade24)
		{
			_httpClient = httpClient;
		}

		public override string Id      => Constants.CheckIdPrefix + "38";
		public override string Caption => FENREZA.Matterhorn.Properties.Resources.CheckCaptionLinksAreReachable;
		public override uint   UAWeight => 1u;

		private static readonly TimeSpan _timeout = TimeSpan.FromSeconds(5);

		/// <summary>
		/// Filled during the walk and read once at document end, so requests run while later
		/// elements are visited.
		/// </summary>
		private readonly List<(Task<LinkStatus>, AnnotationBase)> _tasks = new List<(Task<LinkStatus>, AnnotationBase)>();

		private enum LinkStatus
		{
			NotChecked,
			Passed,
			NotValid,
			NotSuccessful
		}

		protected override void ReportElement(TaggedElement element)
		{
			var annotationHolder = element.Kids
									.FirstOrDefault(k => k is AnnotationHolder) as AnnotationHolder;
			if (annotationHolder != null &&
				annotationHolder.GetAnnotation() is LinkAnnotation linkAnnotation &&
				linkAnnotation.Action is UriAction uriAction)
				_tasks.Add((CheckThatUriIsValidAsync(uriAction.URI, 2), linkAnnotation));
		}

		public override void OnDocumentEnd()
		{
			base.OnDocumentEnd();

			foreach (var (task, annotation) in _tasks)
			{
				// Result blocks until that check finishes, up to three requests of 5 seconds each.
				switch (task.Result)
				{
				case LinkStatus.NotValid:
					FailOnAnnotation(annotation, FENREZA.Matterhorn.Properties.Resources.CheckFailLinksAreReachable);
					break;

				case LinkStatus.NotSuccessful:
					WarnOnAnnotation(annotation, FENREZA.Matterhorn.Properties.Resources.CheckWarnLinksAreReachable);
					break;

				case LinkStatus.NotChecked:
				case LinkStatus.Passed:
					break;

				default:
					throw new ArgumentOutOfRangeException();
				}
			}

			if (IssueCount == 0) 
				IncrementPassed();
		}

		private async Task<LinkStatus> CheckThatUriIsValidAsync(string uriString, int maximumRedirectCount)
		{
			// With 2 allowed, the third redirect in a row returns here instead of sending another
			// request.
			if (maximumRedirectCount < 0)
				return LinkStatus.NotSuccessful;

			// A relative, malformed or null string, such as a missing Location header, gives
			// NotValid.
			if (false == Uri.TryCreate(uriString, UriKind.Absolute, out var uri))
				return LinkStatus.NotValid;

			if (uri.Scheme != Uri.UriSchemeHttp &&
				uri.Scheme != Uri.UriSchemeHttps)
			{
				return LinkStatus.NotChecked;
			}

			try
			{
				// On timeout the request throws, which the catch turns into NotValid.
				using (var cancellationTokenSource = new System.Threading.CancellationTokenSource(_timeout))
				using (var httpResponseMessage = await _httpClient.GetAsync(uri, cancellationTokenSource.Token).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
						return LinkStatus.Passed;

					// 301 Moved Permanently
					// 302 Found
					// 303 See Other
					// 307 Temporary Redirect
					// 308 Permanent Redirect
					var intStatusCode = (int)httpResponseMessage.StatusCode;
					if (300 <= intStatusCode && intStatusCode <= 308)
					{
						return await CheckThatUriIsValidAsync
							(httpResponseMessage.Headers?.Location?.AbsoluteUri, maximumRedirectCount - 1).ConfigureAwait(false);
					}
				}
			}
			catch
			{
				// Squelch the exception.
				// We still want to report the linked URI as unreachable.
			}

			// Reached for other non-success statuses and for any exception.
			return LinkStatus.NotValid;
		}
	}
}
