namespace Galnonor.Domain.ClientSetting.WsGnLogin {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="WsGnLogin.IGnLoginWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IGnLoginWCF {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IGnLoginWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.AS_ApplyUpdatesResponse AS_ApplyUpdates(WsGnLogin.AS_ApplyUpdatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IGnLoginWCF/AS_ApplyUpdatesResponse")]
        System.Threading.Tasks.Task<WsGnLogin.AS_ApplyUpdatesResponse> AS_ApplyUpdatesAsync(WsGnLogin.AS_ApplyUpdatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_GetRecords", ReplyAction="http://kactus/IGnLoginWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.AS_GetRecordsResponse AS_GetRecords(WsGnLogin.AS_GetRecordsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_GetRecords", ReplyAction="http://kactus/IGnLoginWCF/AS_GetRecordsResponse")]
        System.Threading.Tasks.Task<WsGnLogin.AS_GetRecordsResponse> AS_GetRecordsAsync(WsGnLogin.AS_GetRecordsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_DataRequest", ReplyAction="http://kactus/IGnLoginWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_DataRequest", ReplyAction="http://kactus/IGnLoginWCF/AS_DataRequestResponse")]
        System.Threading.Tasks.Task<object> AS_DataRequestAsync(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_GetProviderNames", ReplyAction="http://kactus/IGnLoginWCF/AS_GetProviderNamesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetProviderNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_GetProviderNames", ReplyAction="http://kactus/IGnLoginWCF/AS_GetProviderNamesResponse")]
        System.Threading.Tasks.Task<object> AS_GetProviderNamesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_GetParams", ReplyAction="http://kactus/IGnLoginWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.AS_GetParamsResponse AS_GetParams(WsGnLogin.AS_GetParamsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_GetParams", ReplyAction="http://kactus/IGnLoginWCF/AS_GetParamsResponse")]
        System.Threading.Tasks.Task<WsGnLogin.AS_GetParamsResponse> AS_GetParamsAsync(WsGnLogin.AS_GetParamsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_RowRequest", ReplyAction="http://kactus/IGnLoginWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.AS_RowRequestResponse AS_RowRequest(WsGnLogin.AS_RowRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_RowRequest", ReplyAction="http://kactus/IGnLoginWCF/AS_RowRequestResponse")]
        System.Threading.Tasks.Task<WsGnLogin.AS_RowRequestResponse> AS_RowRequestAsync(WsGnLogin.AS_RowRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_Execute", ReplyAction="http://kactus/IGnLoginWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.AS_ExecuteResponse AS_Execute(WsGnLogin.AS_ExecuteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/AS_Execute", ReplyAction="http://kactus/IGnLoginWCF/AS_ExecuteResponse")]
        System.Threading.Tasks.Task<WsGnLogin.AS_ExecuteResponse> AS_ExecuteAsync(WsGnLogin.AS_ExecuteRequest request);
        
        // CODEGEN: Generando el contrato de mensaje, debido a que el nombre de operación 'ProgramLogin' no coincide con su elemento de mensaje 'ProgramLoginResponse'.
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/ProgramLogin", ReplyAction="http://kactus/IGnLoginWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.ProgramLoginResponse ProgramLogin(WsGnLogin.ProgramLoginRequest request);
        
        // CODEGEN: Generando el contrato de mensaje, debido a que el nombre de operación 'ProgramLogin' no coincide con su elemento de mensaje 'ProgramLoginResponse'.
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/ProgramLogin", ReplyAction="http://kactus/IGnLoginWCF/ProgramLoginResponse")]
        System.Threading.Tasks.Task<WsGnLogin.ProgramLoginResponse> ProgramLoginAsync(WsGnLogin.ProgramLoginRequest request);
        
        // CODEGEN: Generando el contrato de mensaje, debido a que el nombre de operación 'GetUserFromDataBase' no coincide con su elemento de mensaje 'GetUserFromDataBaseResponse'.
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/GetUserFromDataBase", ReplyAction="http://kactus/IGnLoginWCF/GetUserFromDataBaseResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        WsGnLogin.GetUserFromDataBaseResponse GetUserFromDataBase(WsGnLogin.GetUserFromDataBaseRequest request);
        
        // CODEGEN: Generando el contrato de mensaje, debido a que el nombre de operación 'GetUserFromDataBase' no coincide con su elemento de mensaje 'GetUserFromDataBaseResponse'.
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IGnLoginWCF/GetUserFromDataBase", ReplyAction="http://kactus/IGnLoginWCF/GetUserFromDataBaseResponse")]
        System.Threading.Tasks.Task<WsGnLogin.GetUserFromDataBaseResponse> GetUserFromDataBaseAsync(WsGnLogin.GetUserFromDataBaseRequest request);
    }
}
