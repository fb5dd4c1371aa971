/*
 * Declares the GraphQL input for creating a playback log, bound to CreatePlaybackLogDto. A request
 * is rejected unless it supplies ActivityId and ServerName. The environment and parameter lists,
 * the parent, the execution request and the snapshot may all be omitted.
 */
using GraphQL.Types;
using Newtonsoft.Json;
using System;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.HostApi.Playback;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Providers.IO;

namespace AlraLio.Host.Services.Playback.Inputs
{
    public class CreatePlaybackLogInput : InputObjectGraphType<CreatePlaybackLogDto>
    {
        public CreatePlaybackLogInput()
        {
            Field<NonNullGraphType<IdGraphType>>("ActivityId").Description("Identificador da atividade a ser executada");
            Field<ListGraphType<StringKeyValueInput>>("Environment").Description("Ambientes nos quais a atividade pode ser executada");
            Field<NonNullGraphType<StringGraphType>>("ServerName").Description("Nome do servidor que a atividade será executada");
            Field<ListGraphType<StringKeyValueInput>>("Parameters").Description("Paramêtros para execução");
            Field<IdGraphType>("ParentId").Description("Identificador da atividade pai");
            Field<IdGraphType>("ExecutionRequestId").Description("Identificador do pedido de execução");
            // Taken as a plain string; nothing in this type checks or decodes the Base64 text.
            Field<StringGraphType>("ActivitySerializedSnapshot").Description("Snapshot serializado da atividade em Base64 no momento da criação do log");
        }
    }
} 
