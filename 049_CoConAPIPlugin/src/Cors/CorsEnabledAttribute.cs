/*
 * Marks a service operation as CORS-enabled. Its IOperationBehavior methods do nothing;
 * EnableCorsEndpointBehavior finds the operations that carry this attribute among their behaviors
 * and passes them to the message inspector.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace CoConAPIPlugin.Cors
{
    public class CorsEnabledAttribute : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription operationDescription, BindingParameterCollection bindingParameters)
        { }

        public void ApplyClientBehavior(OperationDescription operationDescription, ClientOperation clientOperation)
        { }

        public void ApplyDispatchBehavior(OperationDescription operationDescription, DispatchOperation dispatchOperation)
        { }

        public void Validate(OperationDescription operationDescription)
        { }
    }
}
