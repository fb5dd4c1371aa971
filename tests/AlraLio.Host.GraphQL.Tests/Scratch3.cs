using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AlraLio.Host.GraphQL.Tests
{
    public class Scratch3 : IClassFixture<Host>
    {
        private readonly Host _host;
        public Scratch3(Host host) => _host = host;

        static Type Unwrap(IGraphType t) { while (t is NonNullGraphType n) t = n.ResolvedType; while (t is ListGraphType l) { t = l.ResolvedType; while (t is NonNullGraphType n2) t = n2.ResolvedType; } return t?.GetType(); }
        static Type UnwrapClr(Type t) { if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>)) return t.GetGenericArguments()[0]; if (t != typeof(string) && t.GetInterfaces().Concat(new[]{t}).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>)) is Type e) return UnwrapClr(e.GetGenericArguments()[0]); return t; }

        [Fact]
        public async Task Run()
        {
            await _host.SendAsync("{ backendVersion }");
            var schema = _host.Services.GetRequiredService<ISchema>();
            var sb = new StringBuilder();
            foreach (var t in schema.AllTypes.OfType<IComplexGraphType>())
            {
                var bt = t.GetType(); while (bt != null && !(bt.IsGenericType && bt.GetGenericTypeDefinition() == typeof(ComplexGraphType<>))) bt = bt.BaseType;
                if (bt == null) continue;
                var clr = bt.GetGenericArguments()[0];
                foreach (var f in t.Fields)
                {
                    var gt = Unwrap(f.ResolvedType);
                    var p = clr.GetProperties().FirstOrDefault(x => string.Equals(x.Name, f.Name, StringComparison.OrdinalIgnoreCase));
                    if (p == null) { if (gt != null && gt.BaseType != null && gt.IsGenericType) sb.AppendLine($"NOPROP-ENUM? {t.Name}.{f.Name} ({clr.Name}) {gt.Name}"); continue; }
                    var pt = UnwrapClr(p.PropertyType);
                    var eb = gt; while (eb != null && !(eb.IsGenericType && eb.GetGenericTypeDefinition() == typeof(EnumerationGraphType<>))) eb = eb.BaseType;
                    if (eb != null && eb.GetGenericArguments()[0] != pt) sb.AppendLine($"ENUM {t.Name}.{f.Name}: {eb.GetGenericArguments()[0].FullName} -> {pt.FullName}");
                }
            }
            File.WriteAllText("/tmp/scratch3.txt", sb.ToString());
        }
    }
}
