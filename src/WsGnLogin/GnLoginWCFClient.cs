namespace Galnonor.Domain.ClientSetting.WsGnLogin {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_ApplyUpdates", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_ApplyUpdatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public string ProviderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object Delta;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public int MaxErrors;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=3)]
        public object OwnerData;
        
        public AS_ApplyUpdatesRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_ApplyUpdatesResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_ApplyUpdatesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object AS_ApplyUpdatesResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public int ErrorCount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public object OwnerData;
        
        public AS_ApplyUpdatesResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_GetRecords", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_GetRecordsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public string ProviderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public int Count;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public int Options;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=3)]
        public string CommandText;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=4)]
        public object[] Params;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=5)]
        public object OwnerData;
        
        public AS_GetRecordsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_GetRecordsResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_GetRecordsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object AS_GetRecordsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public int RecsOut;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public object[] Params;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=3)]
        public object OwnerData;
        
        public AS_GetRecordsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_GetParams", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_GetParamsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public string ProviderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object OwnerData;
        
        public AS_GetParamsRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_GetParamsResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_GetParamsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object AS_GetParamsResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object OwnerData;
        
        public AS_GetParamsResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_RowRequest", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_RowRequestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public string ProviderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object Row;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public int RequestType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=3)]
        public object OwnerData;
        
        public AS_RowRequestRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_RowRequestResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_RowRequestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object AS_RowRequestResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object OwnerData;
        
        public AS_RowRequestResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_Execute", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_ExecuteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public string ProviderName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public string CommandText;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public object Params;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=3)]
        public object OwnerData;
        
        public AS_ExecuteRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AS_ExecuteResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class AS_ExecuteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object Params;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object OwnerData;
        
        public AS_ExecuteResponse() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProgramLogin", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class ProgramLoginRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object[] pDataIN;
        
        public ProgramLoginRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserFromDataBase", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class GetUserFromDataBaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public object[] pDataIN;
        
        public GetUserFromDataBaseRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ProgramLoginResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class ProgramLoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public int ProgramLoginResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object[] pDataOUT;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public string pStError;
        
        public ProgramLoginResponse() {
        }
        
        public ProgramLoginResponse(int ProgramLoginResult, object[] pDataOUT, string pStError) {
            this.ProgramLoginResult = ProgramLoginResult;
            this.pDataOUT = pDataOUT;
            this.pStError = pStError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUserFromDataBaseResponse", WrapperNamespace="http://kactus", IsWrapped=true)]
    public partial class GetUserFromDataBaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=0)]
        public int GetUserFromDataBaseResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=1)]
        public object[] pDataOUT;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://kactus", Order=2)]
        public string pStError;
        
        public GetUserFromDataBaseResponse() {
        }
        
        public GetUserFromDataBaseResponse(int GetUserFromDataBaseResult, object[] pDataOUT, string pStError) {
            this.GetUserFromDataBaseResult = GetUserFromDataBaseResult;
            this.pDataOUT = pDataOUT;
            this.pStError = pStError;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GnLoginWCFClient : System.ServiceModel.ClientBase<WsGnLogin.IGnLoginWCF>, IGnLoginWCF {
        public GnLoginWCFClient() {
        }
        
        public GnLoginWCFClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GnLoginWCFClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GnLoginWCFClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GnLoginWCFClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.AS_ApplyUpdatesResponse WsGnLogin.IGnLoginWCF.AS_ApplyUpdates(WsGnLogin.AS_ApplyUpdatesRequest request) {
            return base.Channel.AS_ApplyUpdates(request);
        }
        
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, ref object OwnerData, out int ErrorCount) {
            WsGnLogin.AS_ApplyUpdatesRequest inValue = new WsGnLogin.AS_ApplyUpdatesRequest();
            inValue.ProviderName = ProviderName;
            inValue.Delta = Delta;
            inValue.MaxErrors = MaxErrors;
            inValue.OwnerData = OwnerData;
            WsGnLogin.AS_ApplyUpdatesResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).AS_ApplyUpdates(inValue);
            ErrorCount = retVal.ErrorCount;
            OwnerData = retVal.OwnerData;
            return retVal.AS_ApplyUpdatesResult;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.AS_ApplyUpdatesResponse> AS_ApplyUpdatesAsync(WsGnLogin.AS_ApplyUpdatesRequest request) {
            return base.Channel.AS_ApplyUpdatesAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.AS_GetRecordsResponse WsGnLogin.IGnLoginWCF.AS_GetRecords(WsGnLogin.AS_GetRecordsRequest request) {
            return base.Channel.AS_GetRecords(request);
        }
        
        public object AS_GetRecords(string ProviderName, int Count, int Options, string CommandText, ref object[] Params, ref object OwnerData, out int RecsOut) {
            WsGnLogin.AS_GetRecordsRequest inValue = new WsGnLogin.AS_GetRecordsRequest();
            inValue.ProviderName = ProviderName;
            inValue.Count = Count;
            inValue.Options = Options;
            inValue.CommandText = CommandText;
            inValue.Params = Params;
            inValue.OwnerData = OwnerData;
            WsGnLogin.AS_GetRecordsResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).AS_GetRecords(inValue);
            RecsOut = retVal.RecsOut;
            Params = retVal.Params;
            OwnerData = retVal.OwnerData;
            return retVal.AS_GetRecordsResult;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.AS_GetRecordsResponse> AS_GetRecordsAsync(WsGnLogin.AS_GetRecordsRequest request) {
            return base.Channel.AS_GetRecordsAsync(request);
        }
        
        public object AS_DataRequest(string ProviderName, object[] Data) {
            return base.Channel.AS_DataRequest(ProviderName, Data);
        }
        
        public System.Threading.Tasks.Task<object> AS_DataRequestAsync(string ProviderName, object[] Data) {
            return base.Channel.AS_DataRequestAsync(ProviderName, Data);
        }
        
        public object AS_GetProviderNames() {
            return base.Channel.AS_GetProviderNames();
        }
        
        public System.Threading.Tasks.Task<object> AS_GetProviderNamesAsync() {
            return base.Channel.AS_GetProviderNamesAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.AS_GetParamsResponse WsGnLogin.IGnLoginWCF.AS_GetParams(WsGnLogin.AS_GetParamsRequest request) {
            return base.Channel.AS_GetParams(request);
        }
        
        public object AS_GetParams(string ProviderName, ref object OwnerData) {
            WsGnLogin.AS_GetParamsRequest inValue = new WsGnLogin.AS_GetParamsRequest();
            inValue.ProviderName = ProviderName;
            inValue.OwnerData = OwnerData;
            WsGnLogin.AS_GetParamsResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).AS_GetParams(inValue);
            OwnerData = retVal.OwnerData;
            return retVal.AS_GetParamsResult;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.AS_GetParamsResponse> AS_GetParamsAsync(WsGnLogin.AS_GetParamsRequest request) {
            return base.Channel.AS_GetParamsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.AS_RowRequestResponse WsGnLogin.IGnLoginWCF.AS_RowRequest(WsGnLogin.AS_RowRequestRequest request) {
            return base.Channel.AS_RowRequest(request);
        }
        
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData) {
            WsGnLogin.AS_RowRequestRequest inValue = new WsGnLogin.AS_RowRequestRequest();
            inValue.ProviderName = ProviderName;
            inValue.Row = Row;
            inValue.RequestType = RequestType;
            inValue.OwnerData = OwnerData;
            WsGnLogin.AS_RowRequestResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).AS_RowRequest(inValue);
            OwnerData = retVal.OwnerData;
            return retVal.AS_RowRequestResult;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.AS_RowRequestResponse> AS_RowRequestAsync(WsGnLogin.AS_RowRequestRequest request) {
            return base.Channel.AS_RowRequestAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.AS_ExecuteResponse WsGnLogin.IGnLoginWCF.AS_Execute(WsGnLogin.AS_ExecuteRequest request) {
            return base.Channel.AS_Execute(request);
        }
        
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) {
            WsGnLogin.AS_ExecuteRequest inValue = new WsGnLogin.AS_ExecuteRequest();
            inValue.ProviderName = ProviderName;
            inValue.CommandText = CommandText;
            inValue.Params = Params;
            inValue.OwnerData = OwnerData;
            WsGnLogin.AS_ExecuteResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).AS_Execute(inValue);
            Params = retVal.Params;
            OwnerData = retVal.OwnerData;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.AS_ExecuteResponse> AS_ExecuteAsync(WsGnLogin.AS_ExecuteRequest request) {
            return base.Channel.AS_ExecuteAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.ProgramLoginResponse WsGnLogin.IGnLoginWCF.ProgramLogin(WsGnLogin.ProgramLoginRequest request) {
            return base.Channel.ProgramLogin(request);
        }
        
        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError) {
            WsGnLogin.ProgramLoginRequest inValue = new WsGnLogin.ProgramLoginRequest();
            inValue.pDataIN = pDataIN;
            WsGnLogin.ProgramLoginResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).ProgramLogin(inValue);
            pDataOUT = retVal.pDataOUT;
            pStError = retVal.pStError;
            return retVal.ProgramLoginResult;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.ProgramLoginResponse> ProgramLoginAsync(WsGnLogin.ProgramLoginRequest request) {
            return base.Channel.ProgramLoginAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WsGnLogin.GetUserFromDataBaseResponse WsGnLogin.IGnLoginWCF.GetUserFromDataBase(WsGnLogin.GetUserFromDataBaseRequest request) {
            return base.Channel.GetUserFromDataBase(request);
        }
        
        public int GetUserFromDataBase(object[] pDataIN, out object[] pDataOUT, out string pStError) {
            WsGnLogin.GetUserFromDataBaseRequest inValue = new WsGnLogin.GetUserFromDataBaseRequest();
            inValue.pDataIN = pDataIN;
            WsGnLogin.GetUserFromDataBaseResponse retVal = ((WsGnLogin.IGnLoginWCF)(this)).GetUserFromDataBase(inValue);
            pDataOUT = retVal.pDataOUT;
            pStError = retVal.pStError;
            return retVal.GetUserFromDataBaseResult;
        }
        
        public System.Threading.Tasks.Task<WsGnLogin.GetUserFromDataBaseResponse> GetUserFromDataBaseAsync(WsGnLogin.GetUserFromDataBaseRequest request) {
            return base.Channel.GetUserFromDataBaseAsync(request);
        }
    }
}
