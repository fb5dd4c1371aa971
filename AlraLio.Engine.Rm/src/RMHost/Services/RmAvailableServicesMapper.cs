/*
 * Prepares the list of RM available services for display. Each non-null entry is changed in place:
 * its descriptor is cut to the part after the last slash, and its display name is looked up from
 * the service name. The sequence is then returned ordered by display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Engine.Rm.RMHost.DataServers.Dtos;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public class RmAvailableServicesMapper : IRmAvailableServicesMapper
    {
        /// <summary>
        /// Keys are compared ignoring case, so 'RH' and 'rh' find the same display name.
        /// </summary>
        private static readonly Dictionary<string, string> ServiceDisplayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "biblioteca", "Gestão de Biblioteca" },
            { "compras", "Gestão de Compras" },
            { "conector", "Conector" },
            { "crm", "CRM - Gestão de Relacionamento com Cliente" },
            { "contabil", "Gestão Contábil" },
            { "contrato", "Gestão de Contratos" },
            { "educacional", "Gestão Educacional" },
            { "estoque", "Gestão de Estoque" },
            { "financeiro", "Gestão Financeira" },
            { "fiscal", "Gestão Fiscal" },
            { "folha", "Gestão de Folha de Pagamento" },
            { "globais", "Módulo Global" },
            { "imobiliario", "Gestão Imobiliária" },
            { "manutencao", "Gestão de Manutenção" },
            { "movimento", "Gestão de Vendas e Faturamento" },
            { "patrimonial", "Gestão Patrimonial" },
            { "plan_contr_producao", "Planejamento e Controle da Produção" },
            { "projetos", "Gestão de Projetos" },
            { "controle_ponto", "Controle de Ponto" },
            { "rh", "Gestão de Recursos Humanos" },
            { "saude", "Gestão Hospitalar" },
            { "seg_med_trabalho", "Segurança e Medicina do Trabalho" },
            { "avaliacao_pesquisa", "Gestão de Avaliação e Pesquisa" }
        };

        public IEnumerable<RmAvailableServiceDto> MapServices(IEnumerable<RmAvailableServiceDto> services)
        {
            // A null list yields an empty sequence rather than null.
            if (services == null)
            {
                return Enumerable.Empty<RmAvailableServiceDto>();
            }

            foreach (var service in services)
            {
                // Null entries are left untouched but stay in the input sequence.
                if (service == null)
                {
                    continue;
                }

                service.Descriptor = NormalizeDescriptor(service.Descriptor);
                service.DisplayName = GetDisplayName(service.Name);
            }

            // OrderBy is deferred: the entries are already updated when this returns, but the sort
            // runs only when the result is enumerated, using the default string comparer.
            return services.OrderBy(x => x.DisplayName);
        }

        private string NormalizeDescriptor(string descriptor)
        {
            // Null or blank descriptors are returned as they are.
            if (string.IsNullOrWhiteSpace(descriptor))
            {
                return descriptor;
            }

            var lastIndex = descriptor.LastIndexOf('/');

            // The tail is taken only when a slash exists and is not the last character.
            // 'rest/FinDataServer' gives 'FinDataServer', while 'rest/' and text without a slash
            // are returned whole.
            if (lastIndex >= 0 && lastIndex < descriptor.Length - 1)
            {
                return descriptor.Substring(lastIndex + 1);
            }

            return descriptor;
        }

        private string GetDisplayName(string serviceName)
        {
            // Null or blank names skip the lookup and are returned unchanged.
            if (string.IsNullOrWhiteSpace(serviceName))
            {
                return serviceName;
            }

            // Unknown names fall back to the service name itself, so an unmapped 'xyz' displays as
            // 'xyz'.
            return ServiceDisplayNames.TryGetValue(serviceName, out var displayName)
                ? displayName
                : serviceName;
        }
    }
}
