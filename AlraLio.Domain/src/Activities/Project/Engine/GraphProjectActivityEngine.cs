using Microsoft.Extensions.DependencyInjection;

using System;
using System.Linq;
using System.Threading;

using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Project.Contracts;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.Iterators;
using AlraLio.Domain.Activities.Project.Services;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.Activities.Parameters;
using AlraLio.Engine.Activities.Status;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Domain.Activities.Project.Engine
{
    /// <summary>
    /// Implementação do mecanismo de execução de atividades do tipo grafo.
    /// </summary>
    public class GraphProjectActivityEngine : IActivityEngine<GraphProjectActivity>
    {
        #region Fields

        private readonly IServiceProvider _services;
        private readonly ICSharpCodeCompiler _compiler;
        private readonly IActivityExecutor _activityExecutor;

        private readonly IGraphProjectGarbageCollectorService _garbageCollectorService;

        #endregion

        #region Constructors

        public GraphProjectActivityEngine(
            IServiceProvider services,
            ICSharpCodeCompiler compiler,
            IActivityExecutor activityExecutor,
            IGraphProjectGarbageCollectorService garbageCollectorService)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
            _compiler = compiler ?? throw new ArgumentNullException(nameof(compiler));
            _activityExecutor = activityExecutor ?? throw new ArgumentNullException(nameof(activityExecutor));
            _garbageCollectorService = garbageCollectorService ?? throw new ArgumentNullException(nameof(garbageCollectorService));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Walks the graph edge by edge. Each node's result picks the next edge, and the loop ends
        /// when the iterator returns null or an interruption stops the flow.
        /// </summary>
        public void Execute(IActivityContext<GraphProjectActivity> context)
        {
            var projectContext = new GraphProjectActivityContext(context);
            var iterator = new GraphProjectExecutionIterator(context.Activity);

            // Configura o progresso para indicar o número máximo de iterações esperados
            context.Status.Configure(settings =>
            {
                // This is an upper bound. Conditional paths and interruptions can end the run in
                // fewer steps.
                settings.TotalSteps = iterator.GetMaxExpectedIterations();
            });

            // Starts at All so that the first edges from the entry point are always followed.
            var condition = GraphProjectEdgeCondition.All;

            int stepCounter = 0;
            GraphProjectEdge currentEdge;
            try
            {
            while ((currentEdge = iterator.Next(condition)) != null)
            {
                stepCounter++;

                // Obtém o nó de origem para obter sua interface de resultado e selecionar o caminho a partir do mesmo
                var sourceNodeContext = projectContext.Nodes.LastOrDefault(x => x.Node.Uid == currentEdge.SourceNodeUid);
                // There is no source context for entry edges or sources that have not run. In that
                // case the delay and interruption code are skipped and the target runs directly.
                if (sourceNodeContext != null)
                {
                    // Aguarda o delay de execução caso definido na aresta
                    if (currentEdge.Delay.HasValue &&
                        currentEdge.Delay.Value != 0)
                    {
                        context.Status.AddStage(stepCounter, $"Aguardando {currentEdge.Delay.Value} segundo(s) para continuar");
                        // The delay is in seconds. The thread is blocked and the cancellation
                        // token is not checked while it waits.
                        Thread.Sleep(currentEdge.Delay.Value * 1000);
                    }

                    // Verifica se deve continuar o fluxo no caminho atual com base nas interrupções definidas
                    if (!ShouldContinue(currentEdge, sourceNodeContext.ActivityContext))
                    {
                        // A stop here ends the whole project, not only this path. The final
                        // status, tests and disposal still run.
                        break;
                    }
                }

                // Registra o estágio de acordo com o nó que será executado
                context.Status.AddStage(stepCounter, $"Executando atividade {currentEdge.TargetNode.Activity?.ActivityHeader?.DisplayName ?? currentEdge.TargetNode.Uid.ToString()}");

                // Cria um novo nó de contexto de projeto
                var currentNode = projectContext.CreateChild(currentEdge.TargetNode);

                // Executa a atividade do nó do projeto
                _activityExecutor.ExecuteActivity(currentNode.ActivityContext);

                // Obtem a próxima condição que será usada pelo iterador na obtenção do próximo caminho
                condition = GraphProjectEdgeConditionParser.Parse(currentNode.ActivityContext);
            }

            // Define o estado final do grafo baseado nas alertas ou falhas em suas atividades de nós
            SetFinalStatus(projectContext);

            // Define o estado final que indica se os testes da atividade foram executados com êxito ou não
            SetFinalTestResult(projectContext);

            }
            finally
            {
                //Finaliza os recursos utilizados durante a execução do projeto
                DisposeResources(projectContext);
            }

            // Define o estado de conclusão
            projectContext.ActivityContext.Status.SetCompleted("Projeto finalizado.");
        }

        /// <summary>
        /// Indica o estado final da execução do grafo da atividade de projeto.
        /// É gerada alerta se alguma atividade da execução emitiu alertas e falha caso alguma atividade tenha falhado e não ignorada.
        /// </summary>
        private static void SetFinalStatus(GraphProjectActivityContext projectContext)
        {
            // Lazily evaluated. Nodes with IgnoreResult never raise project alerts or failures.
            var validNodes = projectContext.Nodes.Where(x => !x.Node.IgnoreResult);

            var alertedNodes = validNodes.Where(x => x.ActivityContext.Status.HasAlerts);
            if (alertedNodes.Any())
            {
                var message = "As atividades ({0}) tiveram emitiram alertas em sua execução";
                var concatenedActivitiesNames = string.Join(", ", alertedNodes.Select(x => x.Activity.ActivityHeader.DisplayName));
                projectContext.ActivityContext.Status.AddAlert(projectContext.ActivityContext.Status.CurrentStep, string.Format(message, concatenedActivitiesNames));
            }

            var failNodes = validNodes.Where(x => x.ActivityContext.Status.IsFailed);
            if (failNodes.Any())
            {
                var message = "As atividades ({0}) falharam e não foram ignoradas";
                var concatenedActivitiesNames = string.Join(", ", failNodes.Select(x => x.Activity.ActivityHeader.DisplayName));
                projectContext.ActivityContext.Status.SetFailed(string.Format(message, concatenedActivitiesNames));
            }
        }

        /// <summary>
        /// Indica o resultado dos testes com base em todos os testes das atividades e suas sub-atividade filhas.
        /// </summary>
        private static void SetFinalTestResult(GraphProjectActivityContext projectContext)
        {
            var filteredNodes = projectContext.Nodes
                .Where(x => !x.Node.IgnoreResult)
                .Where(x => x.ActivityContext.Tests.Any());

            // Caso não haja testes emitidos pelas atividades do projeto, nenhum resultado de teste é registrado.
            if (!filteredNodes.Any())
            {
                return;
            }

            // All is checked on one path and Any on another, so success and error are never both
            // added. Skipped is added only when neither applies.
            var allSuccess = filteredNodes.All(x => x.ActivityContext.Tests.IsSuccess);
            if (allSuccess)
            {
                projectContext.ActivityContext.Tests.AddSuccess("Todos testes do projeto foram executados com sucesso", null);
            }

            var anyError = filteredNodes.Any(x => x.ActivityContext.Tests.IsError);
            if (anyError)
            {
                projectContext.ActivityContext.Tests.AddError("Um ou mais testes falharam", null);
            }

            if (!allSuccess && !anyError)
            {
                projectContext.ActivityContext.Tests.AddSkipped("Um ou mais testes não foram executados", null);
            }
        }

        /// <summary>
        /// Compiles the edge's interruption code on every traversal. It fails when the code defines
        /// zero types, or more than one, implementing IGraphProjectInteruption.
        /// </summary>
        private bool ShouldContinue(GraphProjectEdge edge, IActivityContext activityContext)
        {
            // Caso não exista um código de interupcao na aresta, entendemos que deve-se continuar
            if (edge.InterruptionCode == null)
            {
                return true;
            }

            // Compila o código de interrupção da aresta
            var compileResult = _compiler.Compile(new CSharpCompileInput()
            {
                CancellationToken = activityContext.CancellationToken,
                Code = edge.InterruptionCode as CSharpScript,
                Debug = activityContext.Parameters.IsDebugMode()
            });

            // Carrega os tipos da execução
            var allTypes = compileResult.Assembly.GetTypes();

            // obtem a interface de interrupção
            var types = allTypes.Where(x => typeof(IGraphProjectInteruption).IsAssignableFrom(x)).ToList();
            if (types.Count == 0)
            {
                throw new InvalidOperationException($"Não foi encontrado um código de interupção");
            }

            if (types.Count > 1)
            {
                throw new InvalidOperationException($"Multiplas interupções encontradas");
            }

            // Cria a instância da interrupção resolvendo suas dependências
            var value = ActivatorUtilities.CreateInstance(_services, types.First()) as IGraphProjectInteruption;

            return value.Continue(activityContext);
        }

        private void DisposeResources(GraphProjectActivityContext context)
        {
            // Child project contexts skip disposal, so resources are released once, at the root.
            if (!context.ActivityContext.IsRoot)
            {
                return;
            }

            _garbageCollectorService.Dispose(context);
        }

        #endregion
    }
}
