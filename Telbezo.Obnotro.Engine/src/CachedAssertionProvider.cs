/*
 * Keeps SAML assertions from a wrapped provider in memory per session so repeated calls can skip
 * the inner provider. Get checks the cache first. On a miss it builds a new inner provider from
 * the factory, passes errors through unchanged and caches each successful assertion with its
 * Conditions NotOnOrAfter time. An async lock serializes every cache read and write.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using System.Xml;
using Obnotro.Ihe;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Engine
{
	public abstract class CachedAssertionProvider<T> : IAssertionProvider
		where T : IAssertionProvider
	{
		private Func<T> assertionProviderFactory;
		private ILogger logger;

		private readonly IMemoryCache _cache;
		private readonly AsyncLock _lock;

		protected CachedAssertionProvider(Func<T> assertionProviderFactory, IMemoryCache cache, ILogger logger)
		{
			this.assertionProviderFactory = assertionProviderFactory;
			this.logger = logger;
			this._cache = cache;
			this._lock = new AsyncLock();
		}

		public async Task<ValueOrError<string>> Get(SessionInfo session)
		{
			var assertion = await FromCache(session);
			if (!string.IsNullOrEmpty(assertion))
				return ValueOrError<string>.FromT0(assertion);

			var result = await assertionProviderFactory().Get(session);
			if (result.IsError)
				return result;

			await ToCache(session, result.Value);
			return result;
		}

		private async Task ToCache(SessionInfo session, string assertion)
		{
			using (await _lock.LockAsync())
			{
				var doc = new XmlDocument();
				doc.LoadXml(assertion);
				var conditions = doc.GetElementsByTagName("Conditions", "urn:oasis:names:tc:SAML:2.0:assertion")?.Item(0);
				var notOnOrAfter = conditions?.Attributes?["NotOnOrAfter"]?.Value;
				// With no Conditions element or an unparsable NotOnOrAfter, nothing is cached, so
				// each later Get calls the inner provider again.
				if (!DateTime.TryParse(notOnOrAfter, out var date))
				{
					logger.LogWarning($"Faild to analyse Hcp-Assertion");
					return;
				}

				// GetType() yields the concrete subclass, so different subclasses keep separate
				// entries for the same session.
				var key = Ihe.CacheKeys.GetAssertionKey(session.GetSessionKey(), GetType());
				// The four-hour expiry removes the entry even if NotOnOrAfter is later.
				_cache.Set(key, (assertion, date), TimeSpan.FromHours(4));
			}
		}

		private async Task<string> FromCache(SessionInfo session)
		{
			using (await _lock.LockAsync())
			{
				var key = Ihe.CacheKeys.GetAssertionKey(session.GetSessionKey(), GetType());
				if (_cache.TryGetValue<(string assertion, DateTime validUntil)>(key, out var assertion))
				{
					// Requires more than a minute of validity: an assertion valid until 10:00 is
					// no longer served from 9:59 on.
					if (assertion.validUntil > DateTime.Now.AddMinutes(1))
					{
						return assertion.assertion;
					}
				}
			}
			// An empty string marks a miss, which Get checks with IsNullOrEmpty.
			return string.Empty;
		}
	}
}
