/*
 * Parses WADL text into broker service entries. Only resource elements in the 2009 WADL namespace
 * are read. Their path attribute must be a fixed top-level path: it starts with a slash, has no
 * placeholder and is not under /service/. Each remaining path, stripped of its leading slash and
 * de-duplicated, becomes one entry holding just a Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Engine.Rm.RmBroker
{
    public class RmWadlParser : IRmWadlParser
    {
        /// <summary>
        /// Blank input gives an empty result instead of a parse error.
        /// </summary>
        public IEnumerable<RmBrokerServerDto> ParseServicesFromWadl(string xmlContent)
        {
            if (string.IsNullOrWhiteSpace(xmlContent))
                return Enumerable.Empty<RmBrokerServerDto>();

            try
            {
                // Malformed XML throws here and is rethrown below as InvalidOperationException,
                // keeping the original error as the inner exception.
                var doc = XDocument.Parse(xmlContent);
                XNamespace ns = "http://wadl.dev.java.net/2009/02";

                // For example, "/GlbSSmartPoint" becomes "GlbSSmartPoint", while "/{id}",
                // "/service/X" and "Glb" without a slash are dropped, and a path repeated across
                // resources yields one name.
                var names = doc
                    .Descendants(ns + "resource")
                    .Select(r => r.Attribute("path")?.Value)
                    .Where(path => !string.IsNullOrEmpty(path) && path.StartsWith("/") && !path.Contains("{") && !path.StartsWith("/service/")) // apenas path fixo sem placeholder
                    .Select(path => path.TrimStart('/'))
                    .Distinct();

                return names.Select(serviceName => new RmBrokerServerDto { Name = serviceName });
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Erro ao parsear XML WADL: " + ex.Message, ex);
            }
        }
    }
}
