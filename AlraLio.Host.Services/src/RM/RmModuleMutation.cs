/*
 * Exposes two GraphQL mutation fields for RM SOAP work. rmGenerateSoapActivity turns a generator
 * input into a stored SOAP request activity through the activity manager's builder.
 * testSoapRequest hands a request to the injected tester and returns its result. Each resolver
 * reads a single non-null argument. Each one rethrows any failure as a ValidationException that
 * carries a prefixed copy of the original message, so clients see one error shape.
 */
using System;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Activities.Soap.Builders;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Host.Services.RM.Inputs;
using AlraLio.Host.Services.RM.Services;
using AlraLio.Host.Services.RM.Types;

namespace AlraLio.Host.Services.RM
{
    internal class RmModuleMutation : ObjectGraphType
    {
        /// <summary>
        /// Creates the activity: Create takes a callback that configures the builder and returns
        /// the built activity, whose Id is sent back to the client.
        /// </summary>
        private readonly IManager<SoapRequestsActivity, SoapRequestsActivityBuilder> _soapActivityManager;
        private readonly IRmSoapRequestTester _rmSoapRequestTester;

        public RmModuleMutation(IManager<SoapRequestsActivity, SoapRequestsActivityBuilder> soapActivityManager, IRmSoapRequestTester rmSoapRequestTester)
        {
            _soapActivityManager = soapActivityManager ?? throw new ArgumentNullException(nameof(soapActivityManager));
            _rmSoapRequestTester = rmSoapRequestTester ?? throw new ArgumentNullException(nameof(rmSoapRequestTester));

            // Both fields are registered in the constructor, so the schema knows both mutations as
            // soon as this type is built.
            DefineGenerateSoapActivityMutation();
            DefineTestSoapRequestMutation();
        }

        private void DefineGenerateSoapActivityMutation()
        {
            Field<RmGenerateSoapActivityResponseType>("rmGenerateSoapActivity")
                .Argument<NonNullGraphType<RmGenerateSoapActivityInput>>(
                    "data",
                    "Objeto de criação da Atividade SOAP através do gerador RM")
                .Resolve(GenerateSoapActivity);
        }

        /// <summary>
        /// Maps the input values onto the builder inside one Create call and returns the new
        /// activity's Id. Success is true whenever this returns, because any failure leaves through
        /// the catch instead of producing a false result.
        /// </summary>
        private object GenerateSoapActivity(IResolveFieldContext<object> context)
        {
            try
            {
                var data = context.GetArgument<RmGenerateSoapActivityDto>("data");

                var soapActivity = _soapActivityManager.Create(builder =>
                {
                    builder.WithNewHeader(header =>
                    {
                        header.SetDisplayName(data.ActivityName);
                        header.AddoOwnerUserGroupPermissions(data.UserGroupId);
                    });
                    builder.WithDescription(data.ActivityDescription);
                    builder.WithVersion(data.Version);
                    builder.AddRequest(request =>
                    {
                        request.WithEndpoint(data.Endpoint);
                        // The request gets the same description text as the activity itself.
                        request.WithDescription(data.ActivityDescription);
                        request.WithTimeout(data.Timeout);
                        request.WithUsername(data.Username);
                        request.WithPassword(data.Password);
                        request.WithDomain(data.Domain);
                        // If Message is null, Action and Envelope are both set to null instead of
                        // throwing.
                        request.WithPlainSoapMessage(message =>
                        {
                            message.Action = data.Message?.Action;
                            message.Envelope = data.Message?.Envelope;
                        });
                        request.WithWsdl(data.Wsdl);
                        // The expected status is fixed at 200 and does not come from the input.
                        request.WithExpectedResponseStatusCode(200);
                    });
                    // A failed request is handled with the Error behavior.
                    builder.SetOnRequestFail(ActivityConditionalBehaviorBasic.Error);
                });

                return new RmGenerateSoapActivityResponse
                {
                    Id = soapActivity.Id,
                    Success = true,
                    Message = "Atividade SOAP criada com sucesso"
                };
            }
            catch (Exception ex)
            {
                // Only ex.Message is carried into the new exception, after the prefix.
                throw new ValidationException($"Erro na geração da Atividade SOAP: {ex.Message}");
            }
        }

        private void DefineTestSoapRequestMutation()
        {
            // Because the argument is non-null, GraphQL rejects a call without input before the
            // resolver runs.
            FieldAsync<RmSoapTestResultType, AlraLio.Dtos.RM.Outputs.SoapRequestTestResult>(
                "testSoapRequest",
                "Testa uma requisição SOAP através do Agent",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<TestSoapRequestInputType>>
                    {
                        Name = "input",
                        Description = "Dados da requisição SOAP"
                    }),
                resolve: TestSoapRequestAsync);
        }

        /// <summary>
        /// The await sits inside the try, so failures raised while the asynchronous test runs are
        /// rewrapped too, not only failures from reading the argument.
        /// </summary>
        private async Task<AlraLio.Dtos.RM.Outputs.SoapRequestTestResult> TestSoapRequestAsync(IResolveFieldContext<object> context)
        {
            try
            {
                var input = context.GetArgument<TestSoapRequestDto>("input");
                return await _rmSoapRequestTester.TestSoapRequestAsync(input);
            }
            catch (Exception ex)
            {
                throw new ValidationException($"Erro ao testar requisição SOAP: {ex.Message}");
            }
        }
    }
}
