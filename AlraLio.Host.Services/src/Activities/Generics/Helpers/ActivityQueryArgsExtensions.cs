/*
 * Defines paired helpers for activity query filters: an Add method declares a GraphQL argument on
 * a field, and a Get method reads it back inside a resolver. Each pair uses the same constant
 * name, so the declared argument and the one read cannot drift apart. Every Get method passes null
 * as the default, so an argument the client omitted reads as null rather than as an empty string
 * or empty list. Some filters come in two forms, optional and NonNull, and the NonNull form makes
 * the schema reject queries that leave the argument out.
 */
using GraphQL;
using GraphQL.Builders;
using GraphQL.Types;
using System.Collections.Generic;
using AlraLio.Domain.Templates.Services;

namespace AlraLio.Host.Services.Activities.Generics.Helpers
{
    public static class ActivityQueryArgsExtensions
    {
        /// <summary>
        /// Single display-name filter; a resolver gets null when it is absent.
        /// </summary>
        public const string DISPLAY_NAME_ARG = "displayName";
        public static FieldBuilder<TSource, TReturn> AddDisplayNameArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<StringGraphType>(DISPLAY_NAME_ARG, "Filtro pelo nome de exibição");
        }
        public static string GetDisplayNameArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<string>(DISPLAY_NAME_ARG, null);
        }

        /// <summary>
        /// List form of the display-name filter, for matching any of several names.
        /// </summary>
        public const string DISPLAY_NAME_IN_ARG = "displayNameIn";
        public static FieldBuilder<TSource, TReturn> AddDisplayNameInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<StringGraphType>>(DISPLAY_NAME_IN_ARG, "Filtro por uma lista de nomes de exibição");
        }
        public static IEnumerable<string> GetDisplayNameInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<string>>(DISPLAY_NAME_IN_ARG, null);
        }

        /// <summary>
        /// Tag filter declared as a list of GraphQL IDs.
        /// </summary>
        public const string TAG_ID_IN_ARG = "tagIdIn";
        public static FieldBuilder<TSource, TReturn> AddTagIdInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<IdGraphType>>(TAG_ID_IN_ARG, "Filtro por uma lista de tags");
        }
        /// <summary>
        /// The ID values are read as long, so ids that cannot be converted to long fail when the
        /// argument is read.
        /// </summary>
        public static IEnumerable<long> GetTagIdInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<long>>(TAG_ID_IN_ARG, null);
        }

        /// <summary>
        /// Inclusion filter over entity ids, read as long values.
        /// </summary>
        public const string ID_IN_ARG = "idIn";
        public static FieldBuilder<TSource, TReturn> AddIdInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<IdGraphType>>(ID_IN_ARG, "Filtro por uma lista de identificadores");
        }
        public static IEnumerable<long> GetIdInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<long>>(ID_IN_ARG, null);
        }

        /// <summary>
        /// Exclusion counterpart of idIn; it uses the same ID list type and the same long
        /// conversion.
        /// </summary>
        public const string ID_NOT_IN_ARG = "idNotIn";
        public static FieldBuilder<TSource, TReturn> AddIdNotInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<IdGraphType>>(ID_NOT_IN_ARG, "Filtro por uma lista de identificadores");
        }
        public static IEnumerable<long> GetIdNotInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<long>>(ID_NOT_IN_ARG, null);
        }

        /// <summary>
        /// The user-group filter has a required and an optional declaration, and both share one
        /// reader.
        /// </summary>
        public const string USER_GROUP_ID_IN_ARG = "userGroupIdIn";
        /// <summary>
        /// NonNull wraps the list itself, so the argument must be present, but the schema still
        /// allows null items inside it.
        /// </summary>
        public static FieldBuilder<TSource, TReturn> AddNonNullUserGroupIdInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<NonNullGraphType<ListGraphType<IdGraphType>>>(USER_GROUP_ID_IN_ARG, "Filtro por lista de grupos compartilhados");
        }
        /// <summary>
        /// Optional variant; GetUserGroupIdInArgument then returns null when the client leaves it
        /// out.
        /// </summary>
        public static FieldBuilder<TSource, TReturn> AddUserGroupIdInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<IdGraphType>>(USER_GROUP_ID_IN_ARG, "Filtro por lista de grupos compartilhados");
        }
        public static IEnumerable<long> GetUserGroupIdInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<long>>(USER_GROUP_ID_IN_ARG, null);
        }

        /// <summary>
        /// Activity type filter given as strings, with optional and required declarations.
        /// </summary>
        public const string TYPE_IN_ARG = "typeIn";
        public static FieldBuilder<TSource, TReturn> AddTypeInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<StringGraphType>>(TYPE_IN_ARG, "Filtro de tipo de atividade");
        }
        /// <summary>
        /// Required variant; declaring both variants on the same field would register the name
        /// typeIn twice.
        /// </summary>
        public static FieldBuilder<TSource, TReturn> AddRequiredTypeInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<NonNullGraphType<ListGraphType<StringGraphType>>>(TYPE_IN_ARG, "Filtro de tipo de atividade");
        }
        public static IEnumerable<string> GetTypeInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<string>>(TYPE_IN_ARG, null);
        }

        /// <summary>
        /// Single version filter, with required and optional declarations that share the name
        /// version.
        /// </summary>
        public const string VERSION_ARG = "version";
        public static FieldBuilder<TSource, TReturn> AddNonNullVersionArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<NonNullGraphType<StringGraphType>>(VERSION_ARG, "Filtro de versão");
        }
        public static FieldBuilder<TSource, TReturn> AddVersionArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<StringGraphType>(VERSION_ARG, "Filtro de versão");
        }
        public static string GetVersionArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<string>(VERSION_ARG, null);
        }

        /// <summary>
        /// List form of the version filter, for matching any of several versions.
        /// </summary>
        public const string VERSION_IN_ARG = "versionIn";
        public static FieldBuilder<TSource, TReturn> AddVersionInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<ListGraphType<StringGraphType>>(VERSION_IN_ARG, "Filtro por lista de versões");
        }
        public static IEnumerable<string> GetVersionInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<IEnumerable<string>>(VERSION_IN_ARG, null);
        }
    }
}
