using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Threading;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model.Microphone;
using SolnoRia.ClientFramework.ViewModel;
using Proxy = SolnoRia.ClientFramework.Service;
using Xunit;

/// <summary>Service&lt;ICoCoSService&gt; holds one channel factory for all: its tests run one at a time.</summary>
[Collection("ICoCoSService channel")]
public class MendsC2Tests
{
    /// <summary>The operation of the legacy server's contract that stores the request list's timer settings.</summary>
    [ServiceContract(Namespace = "http://wcf.dalvator-conference.com/CoCoS/v1/", Name = "ICoCoSService")]
    public interface IRequestTimeServer
    {
        [OperationContract]
        void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RequestTimeServer : IRequestTimeServer
    {
        public bool? CountDown;

        public void ChangeRequestTimeSetting(TimeSpan totalTime, TimeSpan warningTime, bool countDown) => CountDown = countDown;
    }

    [Fact]
    public void Request_timer_settings_saved_with_the_countdown_off_reach_the_server_with_the_countdown_off()
    {
        var server = new RequestTimeServer();
        using (ScreenControlTests.HostCoCoS<IRequestTimeServer>(server))
        {
            try
            {
                // The hub's view models hold WPF types (PresentationCore), which Mono does not have: the hub is made without them.
                var hub = (ClientViewModel)FormatterServices.GetUninitializedObject(typeof(ClientViewModel));
                var microphone = new MicrophoneVm(Dispatcher.CurrentDispatcher, hub);
                microphone.RequestTimerSetting = new RequestTimerSetting { CountDown = false };
                microphone.UpdateRequestTimeSetting();
            }
            finally
            {
                Service<Proxy.ICoCoSService>.ChannelFactory = null;
            }

            Assert.False(server.CountDown);
        }
    }

    [Fact]
    public void A_logout_right_after_the_login_disconnects_from_the_room_service()
    {
        // The helper makes its event publisher client at its first keep-alive tick, 5 s after the login.
        var helper = new ErsServiceHelper("127.0.0.1");

        helper.Disconnect();

        Assert.False(helper.IsConnected);
    }

    [Fact]
    public void An_operator_receiver_missing_from_the_refreshed_operator_list_can_be_removed_from_the_message()
    {
        var hub = (ClientViewModel)FormatterServices.GetUninitializedObject(typeof(ClientViewModel));
        var messages = new MessageVm(Dispatcher.CurrentDispatcher, hub);
        var receiver = new SolnoRia.MessageTarget { ID = "3", Name = "Operator 3", Type = SolnoRia.MessageTargetType.Operator };
        messages.SelectedMessage.Receiver.Add(receiver);

        messages.RemoveSingleContactCmd.Execute(receiver);

        Assert.Empty(messages.SelectedMessage.Receiver);
    }
}
