/*
 * Declares the C# code activity: its type key, a boolean debug parameter that defaults to false,
 * and a resource provider that exposes the compiled C# assembly under the name "assembly".
 */
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Code.Entities;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Domain.Activities.CSharpCode.Entities
{
    [ActivityType("Code.C#", "Código c#")]
    [ActivityBooleanParameter("TF.DebugMode", "Depurar código em execução", false, false)]
    [ActivityResourceProvider(typeof(ICSharpCodeResource), "Representação de um código copilado c#", "assembly")]
    public class CSharpCodeActivity : CodeActivity<CSharpScript>
    {
        public CSharpCodeActivity()
        {
            // A new activity starts with an empty CSharpScript rather than null, so it passes the
            // non-null script check until Script is replaced.
            Script = new CSharpScript();
        }
    }
}
