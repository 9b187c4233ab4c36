/*
 * Web API endpoints for one meeting's catering orders, which are kept in a LiteDB collection.
 * Placing, confirming and cancelling an order all go through GetOpenOrder, and only an order still
 * in the Requested state counts as open. OrderCateringForDelegate refuses a new order while one is
 * open. Each change is written to the collection first and then announced through the event
 * publisher. Placing an order also reads the meeting's delegates from MeetingsController to get
 * the seat number.
 */
using CoCon.Framework.Events.Application;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Routing;

namespace CoCon.Meeting.Catering
{
    [RoutePrefix("api/v{version:apiVersion}/catering/{meetingId}")]
    [Microsoft.Web.Http.ApiVersion("2.0")]
    [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.BadRequest,
                                                   Description = "An invalid or missing input parameter will result in a bad request")]
    public class CateringController : ApiController
    {
        /// <summary>
        /// One collection holds the orders of every meeting, so every query filters on MeetingId.
        /// </summary>
        private readonly ILiteCollection<CateringOrder> _cateringOrderRepository;
        private readonly MeetingsController _meetingsController;
        private readonly IApplicationEventPublisher _eventPublisher;

        public CateringController(ILiteCollection<CateringOrder> cateringOrderRepository, MeetingsController meetingsController, IApplicationEventPublisher eventPublisher)
        {
            _cateringOrderRepository = cateringOrderRepository;
            _meetingsController = meetingsController;
            _eventPublisher = eventPublisher;
        }

        [Route("orders")]
        [HttpGet]
        public List<CateringOrder> GetCateringOrders(string meetingId)
        {
            // Returns the meeting's orders in every state, or an empty list if there are none.
            return _cateringOrderRepository.Find(o => o.MeetingId == meetingId).ToList();
        }

        [Route("orders/{delegateId}")]
        [HttpPost]
        public CateringOrder OrderCateringForDelegate(string meetingId, string delegateId, List<CateringOrderLine> orderLines)
        {
            // Single throws if the meeting has no delegate with this id, or more than one.
            var meetingDelegate = _meetingsController.GetMeetingDetails(meetingId).Delegates.Single(d => d.DelegateId == delegateId);
            // The seat is checked before the open order, so an unseated delegate gets this error
            // in either case.
            if (!meetingDelegate.SeatNumber.HasValue)
            {
                throw new ApplicationException("Delegate is not seated");
            }

            // Only a Requested order blocks a new one. After it is confirmed or cancelled, the
            // delegate can order again.
            var order = GetOpenOrder(meetingId, delegateId);
            if (order != null)
            {
                throw new ApplicationException("There is still an order running for this delegate");
            }

            // For a delegate on seat 12, this creates an order with SeatNumber 12, a fresh GUID
            // id, the current local time and the state Requested.
            order = new CateringOrder
            {
                Id = Guid.NewGuid().ToString(),
                MeetingId = meetingId,
                DelegateId = delegateId,
                SeatNumber = meetingDelegate.SeatNumber.Value,
                State = CateringOrderState.Requested,
                OrderDateTime = DateTime.Now,
                OrderLines = orderLines
            };
            _cateringOrderRepository.Insert(order);

            // The published event carries the delegate's seat number.
            _eventPublisher.Publish(new CateringRequested{MeetingId = meetingId, DelegateId = delegateId, SeatNumber = meetingDelegate.SeatNumber.Value, OrderLines = orderLines});

            return order;
        }

        [Route("orders/{delegateId}/confirm")]
        [HttpPut]
        public void ConfirmOrderForDelegate(string meetingId, string delegateId)
        {
            var order = GetOpenOrder(meetingId, delegateId);
            if (order == null)
            {
                throw new ApplicationException("No order found for delegate in meeting");
            }

            // Leaving Requested means GetOpenOrder no longer finds this order. The order stays
            // stored with its confirmation time.
            order.State = CateringOrderState.Confirmed;
            order.ConfirmationDateTime = DateTime.Now;
            _cateringOrderRepository.Update(order);

            _eventPublisher.Publish(new CateringConfirmed{MeetingId = meetingId, DelegateId = delegateId});
        }

        [Route("orders/{delegateId}")]
        [HttpDelete]
        public void CancelOrderForDelegate(string meetingId, string delegateId)
        {
            var order = GetOpenOrder(meetingId, delegateId);
            if (order == null)
            {
                throw new ApplicationException("No order found for delegate in meeting");
            }
            // Cancelling deletes the record rather than marking it, so cancelled orders never
            // appear in GetCateringOrders.
            _cateringOrderRepository.Delete(order.Id);
            
            _eventPublisher.Publish(new CateringCancelled{MeetingId = meetingId, DelegateId = delegateId});
        }

        private CateringOrder GetOpenOrder(string meetingId, string delegateId)
        {
            return _cateringOrderRepository.FindOne(o => o.MeetingId == meetingId && o.DelegateId == delegateId && o.State == CateringOrderState.Requested);
        }
    }
}
