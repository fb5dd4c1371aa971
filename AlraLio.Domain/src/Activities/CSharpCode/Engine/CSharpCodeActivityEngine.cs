/*
 * Runs a C# code activity. It copies the activity's script, appends a reference to every compiled
 * C# resource already in the context, and compiles the result. The compilation is registered as
 * the "assembly" resource. The engine then finds the single type implementing ICSharpCodeAction,
 * fills any missing parameters with that type's defaults, creates the type through dependency
 * injection, and executes it. Progress is reported as status stages between these steps.
 */
using System;
using System.Linq;
using System.Reflection;

using Microsoft.Extensions.DependencyInjection;

using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.CSharpCode.Contracts;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Resources;
using AlraLio.Engine.Code.CSharp;
using AlraLio.Engine.Code.CSharp.Exceptions;
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.CSharpCode.Engine
{
    public class CSharpCodeActivityEngine : IActivityEngine<CSharpCodeActivity>
    {
        private readonly IServiceProvider _services;
        private readonly ICSharpCodeCompiler _compiler;
        private readonly IParametersResolver _parametersResolver;

        public CSharpCodeActivityEngine(IServiceProvider services, ICSharpCodeCompiler compiler, IParametersResolver parameterResolver)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
            _compiler = compiler ?? throw new ArgumentNullException(nameof(compiler));
            _parametersResolver = parameterResolver ?? throw new ArgumentNullException(nameof(parameterResolver));
        }

        /// <summary>
        /// Stages are reported in order: compile, publish the assembly, find the action, run it.
        /// Compile errors mark the step failed instead of throwing; an AggregateException is turned
        /// caused only by cancellation is turned into a cancellation; any other one propagates.
        /// </summary>
        public void Execute(IActivityContext<CSharpCodeActivity> context)
        {
            try
            {
                context.Status.AddStage(0, "Compilando...");

                var compilation = CompileActivityScript(context);

                // The resource is added before the action runs. Any later compilation in this
                // context that gathers ICSharpCodeResource resources will therefore reference this
                // assembly.
                context.Resources.Add(compilation, "assembly");

                context.Status.AddStage(0, $"Código compilado com sucesso. Assembly gerado {compilation.PathToAssembly}.");

                var actionType = GetActionType(compilation);

                context.Status.AddStage(0, $"Action {actionType.Name} encontrada, executando...");

                ExecuteAction(context, actionType);
            }
            catch (CSharpCodeCompilationException cscce)
            {
                // The step is only marked failed with the compiler's message, and no further stage
                // is added.
                context.Status.SetFailed(cscce.Message);
            }
            catch (AggregateException ae) when (ae.Flatten().InnerExceptions.All(e => e is OperationCanceledException))
            {
                throw new OperationCanceledException();
            }
        }

        private Type GetActionType(ICSharpCodeResource compilation)
        {
            // IsAssignableFrom also matches abstract classes or interfaces in the compiled
            // assembly that derive from ICSharpCodeAction. For example, a concrete action plus its
            // abstract base gives a count of 2, and the method throws.
            var actionTypes = compilation.Assembly.GetTypes().Where(x => typeof(ICSharpCodeAction).IsAssignableFrom(x)).ToList();

            if (actionTypes.Count == 0)
            {
                throw new InvalidOperationException("Não foi encontrada um atividade de código c#");
            }

            if (actionTypes.Count > 1)
            {
                throw new InvalidOperationException("Multiplas Actions de código c# encontradas");
            }

            return actionTypes.First();
        }

        private void ExecuteAction(IActivityContext<CSharpCodeActivity> context, Type actionType)
        {
            // Defaults only fill gaps, so parameters already present in the context keep their
            // values.
            foreach (var parameter in _parametersResolver.GetDefaults(actionType))
            {
                context.Parameters.SetIfNotExist(parameter);
            }

            // The empty argument array means every constructor parameter of the action is resolved
            // from the injected service provider.
            var actionInstance = ActivatorUtilities.CreateInstance(_services, actionType, new object[] { });

            ((ICSharpCodeAction)actionInstance).Execute(context);
        }

        private ICSharpCodeResource CompileActivityScript(IActivityContext<CSharpCodeActivity> context)
        {
            var script = GetScriptAddingContextReferences(context);

            // The context's cancellation token is passed to the compiler, so compilation can be
            // cancelled along with the activity.
            return _compiler.Compile(new CSharpCompileInput
            {
                CancellationToken = context.CancellationToken,
                Code = script,
                Debug = context.Parameters.IsDebugMode()
            });
        }

        private CSharpScript GetScriptAddingContextReferences(IActivityContext<CSharpCodeActivity> context)
        {
            // References are appended to the object returned by Clone, not to
            // context.Activity.Script itself.
            var script = context.Activity.Script.Clone();

            foreach (var reference in context.Resources.ResourceOfType<ICSharpCodeResource>().Select(x => x.Value))
            {
                // The list is created only when at least one C# resource exists, so a script with
                // null Assemblies and no resources is compiled as it is.
                if (script.References.Assemblies == null)
                {
                    script.References.Assemblies = new List<AssemblyReference>();
                }

                // Each resource adds its assembly's file path together with its full name.
                script.References.Assemblies.Add(new AssemblyReference
                {
                    Path = reference.PathToAssembly,
                    FullName = reference.Assembly.FullName
                });
            }

            return script;
        }
    }
}
