/*
 * Central names, defaults and descriptions for the id, page, pageSize and orderBy GraphQL
 * arguments, offered two ways: as ready QueryArgument instances for field definitions that take an
 * argument list, and as FieldBuilder extensions that attach the same arguments fluently. Both ways
 * use the same argument names, so resolvers can read values back through these constants. Page
 * defaults to 1 and page size to 10, while orderBy has no default unless one is supplied.
 */
using GraphQL.Builders;
using GraphQL.Types;


namespace AlraLio.Host.Services.Helpers
{
  public static class QueryArgs
  {
    public const string ID_ARG = "id";

    public const string PAGE_ARG = "page";
    public const int DEFAULT_PAGE_ARG = 1;

    public const string PAGESIZE_ARG = "pageSize";
    public const int DEFAULT_PAGESIZE_ARG = 10;

    public const string ORDERBY_ARG = "orderBy";


    /// <summary>
    /// Non-null, so a query using this argument fails validation when no id is given.
    /// </summary>
    public static QueryArgument<NonNullGraphType<IdGraphType>> ID =
         new QueryArgument<NonNullGraphType<IdGraphType>> { Name = ID_ARG, Description = "Identificador do registro" };

    public static QueryArgument<IntGraphType> PAGE =
        new QueryArgument<IntGraphType> { Name = PAGE_ARG, Description = "Número da página desejada", DefaultValue = 1 };

    public static QueryArgument<IntGraphType> PAGESIZE =
        new QueryArgument<IntGraphType> { Name = PAGESIZE_ARG, Description = "Quantidade de registros por página desejado", DefaultValue = DEFAULT_PAGESIZE_ARG };

    public static QueryArgument<ListGraphType<StringGraphType>> ORDERBY =
        new QueryArgument<ListGraphType<StringGraphType>> { Name = ORDERBY_ARG, Description = "Lista de propriedades referências que será ordenada a lista" };


    /// <summary>
    /// Private, so callers add page together with pageSize through AddPaginationArguments.
    /// </summary>
    private static FieldBuilder<TSource, TReturn> AddPageArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
    {
      return field.Argument<IntGraphType, int>(QueryArgs.PAGE_ARG,
          "Número da página desejada",
          1);
    }

    private static FieldBuilder<TSource, TReturn> AddPageSizeArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
    {
      return field.Argument<IntGraphType, int>(QueryArgs.PAGESIZE_ARG,
          "Quantidade de registros por página desejado",
          DEFAULT_PAGESIZE_ARG);
    }

    /// <summary>
    /// Adds page and then pageSize, so a query that omits both gets page 1 with 10 records.
    /// </summary>
    public static FieldBuilder<TSource, TReturn> AddPaginationArguments<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
    {
      return field.AddPageArgument().AddPageSizeArgument();
    }

    public static FieldBuilder<TSource, TReturn> AddOrderByArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
    {
      return field.Argument<ListGraphType<StringGraphType>>(QueryArgs.ORDERBY_ARG,
          "Lista de propriedades referências que será ordenada a lista");
    }

    /// <summary>
    /// The params array becomes the default list; calling with no values gives an empty array as
    /// the default, unlike AddOrderByArgument, which sets no default.
    /// </summary>
    public static FieldBuilder<TSource, TReturn> AddOrderByArgumentWithDefaultValues<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field, params string[] defaultValues)
    {
      return field.Argument<ListGraphType<StringGraphType>, string[]>(QueryArgs.ORDERBY_ARG,
          "Lista de propriedades referências que será ordenada a lista",
          defaultValues);
    }
  }
}
