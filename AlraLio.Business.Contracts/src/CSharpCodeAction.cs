/*
 * Compiles user-supplied C# source at run time and runs the first AlraLioActionBase subclass found
 * in the compiled assembly as a nested action. DoWork builds the compiler's reference list from
 * SharedAssemblies and from the DTO's reference assemblies, whose paths get version substitution
 * and whose dependencies CompilationAssemblyService expands; it then compiles and passes the type
 * found to ExecuteAlraLioActionBase. That method copies this action's run context onto the new
 * instance and re-raises its status and completion events through this action. It also deletes the
 * temporary assembly, source and pdb files afterwards. The location of each successfully compiled
 * assembly is appended to SharedAssemblies, so a later compilation that reads the same collection
 * references it.
 */
#pragma warning disable 1591

namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using AlraLio.Common.Contracts;
    using AlraLio.Common.Contracts.Dtos;
    using AlraLio.Business.Common.Services;
    using AlraLio.Core.Common.Core;
    using AlraLio.Core.Contracts;
    using AlraLio.Core.Common.Exceptions;
    using AlraLio.Common.Contracts.Extensions;
    using AlraLio.Business.Contracts.Compilation.Inputs;

    [DataContract]
    public class CSharpCodeAction : AlraLioActionBase
    {
        private CompilationAssemblyService _compilationAssemblyService = new CompilationAssemblyService();

        public CSharpCodeAction()
        {
            _compilationAssemblyService = new CompilationAssemblyService();
        }

        [DataMember]
        public CSharpCodeDto CSharpCode { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            // Data contract deserialization runs neither constructors nor field initializers, so
            // on a deserialized instance this field is null and must be created here before use.
            if (_compilationAssemblyService == null)
            {
                _compilationAssemblyService = new CompilationAssemblyService();
            }

            // The provider receives a single source text, the DTO's Code.
            var codeProvider = new AlraLioCodeProvider(true, new[] { this.CSharpCode.Code });

            // Shared assemblies are added first, so outputs of earlier compilations are referenced
            // alongside the user's own references.
            if (SharedAssemblies.Any())
                codeProvider.CompilerParameters.ReferencedAssemblies.AddRange(SharedAssemblies.ToArray());

            // The null check guards ReplacePathByVersion, which iterates the collection; when
            // there are references, listeners first get a status event about loading user
            // assemblies.
            if (CSharpCode.ReferenceAssemblies != null && this.CSharpCode.ReferenceAssemblies.Any())
            {
                this.OnActivityStatus(new ActivityStatusEventArgs("Carregando assemblies do usuário..."));
                this.CSharpCode.ReferenceAssemblies = ReplacePathByVersion(this.CSharpCode.ReferenceAssemblies);
            }

            // A null reference collection becomes an empty input list; the service expands the
            // inputs with their dependencies and every resulting path is added to the compiler's
            // references.
            var referenceAssemblyInput = ConvertReferenceAssemblies(this.CSharpCode.ReferenceAssemblies);
            var assemblies = _compilationAssemblyService.GetAssemblyDependencies(referenceAssemblyInput).ToArray();

            codeProvider.CompilerParameters.ReferencedAssemblies.AddRange(assemblies);

            this.OnActivityStatus(new ActivityStatusEventArgs("Compilando o código C#..."));
            string outPutAssembly;
            string codeFile;
            string pdbFile = string.Empty;
            // The three out values name the temporary output assembly, source file and pdb; they
            // are removed only inside ExecuteAlraLioActionBase.
            var results = codeProvider.Compile(out outPutAssembly, out codeFile, out pdbFile);

            // On compile errors the compiler's error text becomes the log of a Failed result and
            // no user code runs.
            if (codeProvider.HasErrors)
                return new TestResult(testStatus: TestStatusEnum.Failed, activityId: this.Id, activityName: this.CSharpCode.Name, log: codeProvider.CompilerErrors);

            SharedAssemblies.Add(results.CompiledAssembly.Location);

            // Only the first subclass in GetTypes order is executed; an assembly with none raises
            // NotFoundException, which is not caught here and propagates to the caller.
            var alraLioActionType = results.CompiledAssembly.GetTypes().FirstOrDefault(ty => ty.IsSubclassOf(typeof(AlraLioActionBase)));
            if (alraLioActionType == null)
                throw new NotFoundException("Não foi encontrado nenhuma classe AlraLioActionBase de execução.");

            return this.ExecuteAlraLioActionBase(alraLioActionType, resourceExchange, outPutAssembly, codeFile, pdbFile, cancellationToken);
        }

        private TestResult ExecuteAlraLioActionBase(Type actionType, IEnumerable<IResourceExchange> resourceExchange, string outPutAssembly, string cSharpCodeFile, string pdbFile, CancellationToken cancellationToken)
        {
            try
            {
                // CreateInstance needs a public parameterless constructor; its failure, a failed
                // cast, or any exception from the nested DoWork all end in the catch below as a
                // Failed result.
                object instance = Activator.CreateInstance(actionType);

                var alraLioActionBase = (AlraLioActionBase)instance;

                // The nested action takes over this action's identity and run context, so its work
                // is attributed to this activity.
                alraLioActionBase.Id = this.Id;
                alraLioActionBase.NodeId = this.NodeId;
                alraLioActionBase.IsRunningUnderSchedule = this.IsRunningUnderSchedule;
                alraLioActionBase.IsCodeCoverage = this.IsCodeCoverage;
                alraLioActionBase.ScheduleId = this.ScheduleId;
                alraLioActionBase.ProductVersion = this.ProductVersion;
                alraLioActionBase.Product = this.Product;
                alraLioActionBase.TestProjectIds = this.TestProjectIds;

                // Subscribers of the outer action see the nested action's events because these
                // handlers re-raise them.
                alraLioActionBase.ActivityStatus += this.CodCSharp_ActivityStatus;
                alraLioActionBase.ActivityCompletion += this.CodCSharp_ActivityCompletion;

                this.OnActivityStatus(new ActivityStatusEventArgs("Executando o código C#..."));
                var testResult = alraLioActionBase.DoWork(resourceExchange, cancellationToken);
                // Name and type are overwritten so the result reports this wrapper activity rather
                // than the compiled class.
                testResult.ActivityName = this.CSharpCode.Name;
                testResult.ActivityType = this.GetType().Name;

                // A compiled action that is itself a resource is appended to the list object that
                // was passed in, so actions that later read that same list can find it.
                if (instance is IResourceExchange)
                    (resourceExchange as List<IResourceExchange>).Add((IResourceExchange)instance);

                return testResult;
            }
            catch (Exception ex)
            {
                return new TestResult(testStatus: TestStatusEnum.Failed, activityId: this.Id, activityName: this.CSharpCode.Name, log: string.Format("Exceção: {0}{1}{1}. StackTrace: {2}", ex.Message, Environment.NewLine, ex.StackTrace))
                {
                    ActivityType = this.GetType().Name
                };
            }
            finally
            {
                // Cleanup runs on both success and failure; DeleteTempFile ignores missing paths
                // and any deletion error.
                this.DeleteTempFile(outPutAssembly);
                this.DeleteTempFile(cSharpCodeFile);
                this.DeleteTempFile(pdbFile);
            }
        }

        /// <summary>
        /// File.Exists returns false for null, empty or missing paths, and any exception from
        /// Delete is swallowed, so cleanup never changes the returned result.
        /// </summary>
        private void DeleteTempFile(string file)
        {
            try
            {
                if (System.IO.File.Exists(file))
                    System.IO.File.Delete(file);
            }
            catch {}
        }

        private void CodCSharp_ActivityCompletion(object sender, ActivityCompletionEventArgs e)
        {
            this.OnActivityCompletion(e);
        }

        private void CodCSharp_ActivityStatus(object sender, ActivityStatusEventArgs e)
        {
            this.OnActivityStatus(e);
        }

        /// <summary>
        /// Mutates each DTO in the given collection through ReplaceVariables with ProductVersion
        /// and removeDots: true, skips null or empty paths, and returns the same collection
        /// instance.
        /// </summary>
        private ICollection<ReferenceAssemblyDto> ReplacePathByVersion(ICollection<ReferenceAssemblyDto> references)
        {
            foreach (var reference in references)
            {
                if (!string.IsNullOrEmpty(reference.Path))
                {
                    reference.Path =  reference.Path.ReplaceVariables(ProductVersion, removeDots: true);
                }
            }

            return references;
        }

        /// <summary>
        /// Copies only FullName and Path into the inputs CompilationAssemblyService expects.
        /// </summary>
        private List<ReferenceAssemblyInput> ConvertReferenceAssemblies(ICollection<ReferenceAssemblyDto> references)
        {
            List<ReferenceAssemblyInput> referencesList = new List<ReferenceAssemblyInput>();
            foreach (var reference in references ?? Enumerable.Empty<ReferenceAssemblyDto>())
            {
                referencesList.Add(new ReferenceAssemblyInput
                {
                    FullName = reference.FullName,
                    Path = reference.Path
                });
            }

            return referencesList;
        }
    }
}
