/*
 * Looks up a Person by the ssn value over PDQ. It fetches the HCP assertion, then sends the
 * PRPA_IN201305UV02_SSN query to the URL fixed by the subclass, through the "ihe" client. It
 * returns either the Person or the first error it meets, and subclasses supply only the URL.
 */
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Obnotro.Ihe;
using Obnotro.Ihe.Pdq;
using Obnotro.Ihe.Pdq.Model;
using Telbezo.Obnotro.Model;
using Telbezo.Obnotro.Services;

namespace Telbezo.Obnotro.Engine.A1
{
    public abstract class PdqPersonProvider : IPdqPersonProvider
    {
        private string url;
        private IHcpAssertionProvider hcpAssertionProvider;
        private IHttpClientFactory httpClientFactory;
        private readonly ILogger<PdqPersonProvider> logger;

        protected PdqPersonProvider(string url, IHcpAssertionProvider hcpAssertionProvider, IHttpClientFactory httpClientFactory, ILogger<PdqPersonProvider> logger)
        {
            this.url = url;
            this.hcpAssertionProvider = hcpAssertionProvider;
            this.httpClientFactory = httpClientFactory;
            this.logger = logger;
        }

        public async Task<ValueOrError<Person>> Get(SessionInfo session, string ssn)
        {
            // GetType().Name logs the concrete subclass, which tells the ZPI and local lookups
            // apart in the logs.
            logger.LogDebug("PdqPersonProvider.Get ({type})", GetType().Name);
            ValueOrError<string> assertion = await hcpAssertionProvider.Get(session);
            if (assertion.IsError)
            {
                logger.LogWarning("PdqPersonProvider {error}", assertion.Error);
                return assertion.Error;
            }

            if (string.IsNullOrEmpty(assertion.Value))
            {
                logger.LogWarning("hcpAssertionProvider returned empty assertion");
                return new ErrorResponse("hcpAssertionProvider returned empty assertion");
            }
            
            using var client = httpClientFactory.CreateClient("ihe");
            
            ValueOrError<Person> person = 
                await client.PRPA_IN201305UV02_SSN(url, assertion.Value, ssn, logger);
                    
            // Errors from the query are logged and passed through unchanged; a successful Person
            // is returned as received.
            if (person.IsError)
            {
                logger.LogWarning("PdqPersonProvider: {error}", person.Error);
                return person.Error;
            }

            return person.Value;
        }
    }
}
