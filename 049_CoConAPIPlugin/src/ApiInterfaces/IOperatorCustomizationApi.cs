/*
 * Declares the WCF web contract for the operator's custom buttons and labels. Two GET operations
 * return the current sets as JSON strings; the others set how many items there are, one item's
 * text and colours, or one button's state by Id, each answering with an int.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using CoConAPIPlugin.Cors;

namespace CoConAPIPlugin.ApiInterfaces
{
    /// <summary>
    /// The operator's custom buttons and labels of the HTTP API: /CoCon/OperatorCustomization/{Method}?{Parameter}={value}.
    /// </summary>
    [ServiceContract]
    public interface IOperatorCustomizationApi
    {
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/GetCustomButtons", ResponseFormat = WebMessageFormat.Json)]
        string GetCustomButtons();
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/GetCustomLabels", ResponseFormat = WebMessageFormat.Json)]
        string GetCustomLabels();
        /// <summary>
        /// Colours travel as plain query text under FontColorHex and BackgroundColorHex; the
        /// contract does no parsing, so their format is checked, if at all, by the implementation.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/SetCustomButton?Id={id}&Text={text}&FontColorHex={fontColorHex}&BackgroundColorHex={backgroundColorHex}", ResponseFormat = WebMessageFormat.Json)]
        int SetCustomButton(int id, string text, string fontColorHex, string backgroundColorHex);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/SetCustomButtonState?Id={id}&State={state}", ResponseFormat = WebMessageFormat.Json)]
        int SetCustomButtonState(int id, string state);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/SetCustomLabel?Id={id}&Text={text}&FontColorHex={fontColorHex}", ResponseFormat = WebMessageFormat.Json)]
        int SetCustomLabel(int id, string text, string fontColorHex);
        /// <summary>
        /// The count setters take a single Number with no range fixed here, so 0 or a negative
        /// value is passed on unchanged.
        /// </summary>
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/SetNumberOfCustomButtons?Number={number}", ResponseFormat = WebMessageFormat.Json)]
        int SetNumberOfCustomButtons(int number);
        [OperationContract, CorsEnabled, WebGet(UriTemplate = "OperatorCustomization/SetNumberOfCustomLabels?Number={number}", ResponseFormat = WebMessageFormat.Json)]
        int SetNumberOfCustomLabels(int number);
    }
}
