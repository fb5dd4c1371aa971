/*
 * Fills a SoapRequest step by step through chained With methods, each of which writes one property
 * on the builder's Instance and returns the same builder. Clone and Duplicate both go through
 * CopyFrom, so the two paths produce identical copies of the source request. The Action-based
 * overloads for the message and the validation edit an existing object in place when one of the
 * right kind is already present, and create one otherwise.
 */
using System;

using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Soap.ValueObjects;

namespace AlraLio.Domain.Activities.Soap.Builders
{
    public class SoapRequestBuilder : Builder<SoapRequest>, ICloneBuilder<SoapRequest>, IDuplicatorBuilder<SoapRequest>
    {
        public SoapRequestBuilder(IBuilderServices services) : base(services)
        {
        }

        public IBuilder<SoapRequest> Clone(SoapRequest toClone)
        {
            return CopyFrom(toClone);
        }

        public IBuilder<SoapRequest> Duplicate(SoapRequest toDuplicate)
        {
            return CopyFrom(toDuplicate);
        }

        /// <summary>
        /// Copies all ten properties of the source onto Instance. Message and Validation go through
        /// their own Clone, so the built request does not share those objects with the source. The
        /// null-conditional calls leave a null Message or Validation as null.
        /// </summary>
        private IBuilder<SoapRequest> CopyFrom(SoapRequest toCopy)
        {
            return WithWsdl(toCopy.Wsdl)
                .WithEndpoint(toCopy.Endpoint)
                .WithDescription(toCopy.Description)
                .WithSoapMessage(toCopy.Message?.Clone())
                .WithValidation(toCopy.Validation?.Clone())
                .WithTimeout(toCopy.Timeout)
                .WithUsername(toCopy.Username)
                .WithPassword(toCopy.Password)
                .WithDomain(toCopy.Domain)
                .WithExpectedResponseStatusCode(toCopy.ExpectedResponseStatusCode);
        }

        public SoapRequestBuilder WithWsdl(string wsdl)
        {
            Instance.Wsdl = wsdl;
            return this;
        }

        public SoapRequestBuilder WithDescription(string description)
        {
            Instance.Description = description;
            return this;
        }

        public SoapRequestBuilder WithEndpoint(string endpoint)
        {
            Instance.Endpoint = endpoint;
            return this;
        }

        public SoapRequestBuilder WithSoapMessage(SoapMessage soapMessage)
        {
            Instance.Message = soapMessage;
            return this;
        }

        /// <summary>
        /// A message of another SoapMessage subtype is replaced by a new empty PlainSoapMessage
        /// before the action runs, so its contents are lost. An existing PlainSoapMessage is kept
        /// and edited.
        /// </summary>
        public SoapRequestBuilder WithPlainSoapMessage(Action<PlainSoapMessage> action)
        {
            if (!(Instance.Message is PlainSoapMessage)) Instance.Message = new PlainSoapMessage();
            action((Instance.Message as PlainSoapMessage));
            return this;
        }

        public SoapRequestBuilder WithValidation(SoapMessageValidation validation)
        {
            Instance.Validation = validation;
            return this;
        }

        /// <summary>
        /// Repeated calls build up changes on one validation object, since it is created only when
        /// none is set.
        /// </summary>
        public SoapRequestBuilder WithValidation(Action<SoapMessageValidation> action)
        {
            if (Instance.Validation == null) Instance.Validation = new SoapMessageValidation();
            action(Instance.Validation);
            return this;
        }

        public SoapRequestBuilder WithTimeout(int timeout)
        {
            Instance.Timeout = timeout;
            return this;
        }

        public SoapRequestBuilder WithUsername(string username)
        {
            Instance.Username = username;
            return this;
        }

        public SoapRequestBuilder WithPassword(string password)
        {
            Instance.Password = password;
            return this;
        }

        public SoapRequestBuilder WithDomain(string domain)
        {
            Instance.Domain = domain;
            return this;
        }

        public SoapRequestBuilder WithExpectedResponseStatusCode(int? statusCode)
        {
            Instance.ExpectedResponseStatusCode = statusCode;
            return this;
        }
    }
}
