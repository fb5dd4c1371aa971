/*
 * Empty marker attribute; SqlServerProviderCredentialType, which declares a GraphQL interface,
 * carries it.
 */
using System;

namespace AlraLio.Host.Services.Attributes
{
    public class ImplementsGraphQlInterfaceAttribute : Attribute
    {

    }
}
