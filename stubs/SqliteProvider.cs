// Stand-in for an Entity Framework 4 store provider over Mono.Data.Sqlite, writing SQL for the
// command trees that this project's services produce, with values always sent as parameters.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Mono.Data.Sqlite;

namespace Stubs.Sqlite
{
    public sealed class SqliteProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        // Mono's System.Data.Entity lacks its schema resources; EntityFramework 6 has them under the same names.
        static SqliteProviderFactory()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => e.Name.StartsWith("System.Data.Resources.")
                ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089") : null;
        }

        public override DbConnection CreateConnection() => new SqliteConnection();

        public object GetService(Type serviceType) => serviceType == typeof(DbProviderServices) ? new SqliteProviderServices() : null;
    }

    internal sealed class SqliteProviderServices : DbProviderServices
    {
        protected override string GetDbProviderManifestToken(DbConnection connection) => "3";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new SqliteProviderManifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    internal sealed class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        private const string Manifest = @"<ProviderManifest Namespace=""SQLite"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
<Type Name=""int"" PrimitiveTypeKind=""Int32"" />
<Type Name=""nvarchar"" PrimitiveTypeKind=""String""><FacetDescriptions>
<MaxLength DefaultValue=""1073741823"" Constant=""true"" />
<Unicode DefaultValue=""true"" Constant=""true"" />
<FixedLength DefaultValue=""false"" Constant=""true"" />
</FacetDescriptions></Type>
</Types></ProviderManifest>";

        public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Manifest))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType) =>
            TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));

        /// <summary>
        /// Always throws in this stub, whereas a full provider maps each EDM type to a store type.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType) => throw new NotSupportedException();

        /// <summary>
        /// Gives null for every information type, whereas a full provider returns its store schema
        /// definition and mapping.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType) => null;
    }

    // Each relational node becomes a sub-select.
    internal sealed class SqlWriter(SqliteCommand command)
    {
        private bool _unqualified;

        public string Write(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            _unqualified = !(tree is DbQueryCommandTree);
            return tree switch
            {
                DbQueryCommandTree query => Sql(query.Query),
                DbInsertCommandTree insert => $"INSERT INTO {Table(insert.Target)} ({Sets(insert.SetClauses, s => Sql(s.Property))}) VALUES ({Sets(insert.SetClauses, s => Sql(s.Value))})" +
                    (insert.Returning is DbNewInstanceExpression key ? $"; SELECT {string.Join(", ", key.Arguments.Select(Sql))} FROM {Table(insert.Target)} WHERE changes() > 0 AND rowid = last_insert_rowid()" : ""),
                DbUpdateCommandTree update => $"UPDATE {Table(update.Target)} SET {Sets(update.SetClauses, s => Sql(s.Property) + " = " + Sql(s.Value))} WHERE {Sql(update.Predicate)}",
                DbDeleteCommandTree delete => $"DELETE FROM {Table(delete.Target)} WHERE {Sql(delete.Predicate)}",
                _ => throw new NotSupportedException(tree.GetType().Name)
            };
        }

        private static string Sets(IEnumerable<DbModificationClause> clauses, Func<DbSetClause, string> write) => string.Join(", ", clauses.Cast<DbSetClause>().Select(write));

        /// <summary>
        /// Only the expression kinds below are written, and any other throws NotSupportedException,
        /// whereas a full Entity Framework provider translates every canonical expression.
        /// </summary>
        private string Sql(DbExpression e) => e switch
        {
            DbScanExpression scan => "SELECT * FROM " + Quote(scan.Target.Name),
            DbFilterExpression filter => $"SELECT * FROM {From(filter.Input)} WHERE {Sql(filter.Predicate)}",
            DbProjectExpression project => $"SELECT {Columns((DbNewInstanceExpression)project.Projection)} FROM {From(project.Input)}",
            DbLimitExpression limit => $"{Sql(limit.Argument)} LIMIT {Sql(limit.Limit)}",
            DbComparisonExpression equals when e.ExpressionKind == DbExpressionKind.Equals => $"({Sql(equals.Left)} = {Sql(equals.Right)})",
            DbFunctionExpression function when function.Function.Name == "IndexOf" => $"instr({Sql(function.Arguments[1])}, {Sql(function.Arguments[0])})",
            DbPropertyExpression property => (_unqualified ? "" : Sql(property.Instance) + ".") + Quote(property.Property.Name),
            DbVariableReferenceExpression variable => Quote(variable.VariableName),
            DbParameterReferenceExpression parameter => "@" + parameter.ParameterName,
            DbNullExpression _ => "NULL",
            DbConstantExpression constant => Parameter(constant.Value),
            _ => throw new NotSupportedException(e.ExpressionKind.ToString())
        };

        private string Columns(DbNewInstanceExpression row) =>
            string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(((RowType)row.ResultType.EdmType).Properties[i].Name)));

        private string Parameter(object value)
        {
            string name = "@c" + command.Parameters.Count;
            command.Parameters.Add(new SqliteParameter(name, value));
            return name;
        }

        private string From(DbExpressionBinding binding) => $"({Sql(binding.Expression)}) AS {Quote(binding.VariableName)}";

        private static string Table(DbExpressionBinding target) => Quote(((DbScanExpression)target.Expression).Target.Name);

        private static string Quote(string name) => "\"" + name + "\"";
    }
}
