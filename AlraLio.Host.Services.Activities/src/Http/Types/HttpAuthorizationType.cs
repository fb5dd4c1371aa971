/*
 * Presents a request's authorization settings in GraphQL as a type tag plus a list of named
 * parameters. Both resolvers recognise only BasicAuthorizationParameters and throw
 * InvalidCastException for any other source, so a new authorization kind needs a branch in each.
 */
using GraphQL;
using GraphQL.Types;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Activities.Http.Types
{
    public class HttpAuthorizationType : ObjectGraphType<AuthorizationParameters>
    {
        public HttpAuthorizationType( )
        {
            Field<EnumerationGraphType<HttpAuthorizationTypeDto>>( ).Name( "type" ).Resolve( GetAuthenticationType );
            Field<ListGraphType<StringKeyValueType>>( ).Name( "params" ).Resolve( GetAuthenticationParams );
        }
        private object GetAuthenticationParams( IResolveFieldContext<AuthorizationParameters> context )
        {
            // For basic authorization the list holds two entries keyed by property name, Password
            // first and Username second, each carrying the stored value.
            if ( context.Source is BasicAuthorizationParameters )
            {
                var basicParams = context.Source as BasicAuthorizationParameters;
                return new List<KeyValuePair<string, string>>( )
                {
                    new KeyValuePair<string, string>( nameof(basicParams.Password), basicParams.Password ),
                    new KeyValuePair<string, string>( nameof(basicParams.Username), basicParams.Username ),
                };
            }
            else
            {
                throw new System.InvalidCastException( );
            }
        }
        /// <summary>
        /// Maps basic parameters to BasicAuthentication, which is exposed through the field named
        /// "type".
        /// </summary>
        private static object GetAuthenticationType( IResolveFieldContext<AuthorizationParameters> context )
        {
            if ( context.Source is BasicAuthorizationParameters )
            {
                return HttpAuthorizationTypeDto.BasicAuthentication;
            }
            throw new System.InvalidCastException( );
        }

    }
}
