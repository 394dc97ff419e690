namespace GBSClient.ServiceGBSSOAP {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oInitializeClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_oInitialize>, global::GBSClient.ServiceSOAP.IGBS_oInitialize {
        
        public GBS_oInitializeClient() {
        }
        
        public GBS_oInitializeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_oInitializeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oInitializeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oInitializeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_oInitialize(string username, string password, string oauth_consumer_key, string oauth_consumer_secre) {
            return base.Channel.GBS_oInitialize(username, password, oauth_consumer_key, oauth_consumer_secre);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oListProjectsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_oListProjects>, global::GBSClient.ServiceSOAP.IGBS_oListProjects {
        
        public GBS_oListProjectsClient() {
        }
        
        public GBS_oListProjectsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_oListProjectsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oListProjectsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oListProjectsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_oListProjects(string accessToken, string oauth_consumer_key) {
            return base.Channel.GBS_oListProjects(accessToken, oauth_consumer_key);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oListRunsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_oListRuns>, global::GBSClient.ServiceSOAP.IGBS_oListRuns {
        
        public GBS_oListRunsClient() {
        }
        
        public GBS_oListRunsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_oListRunsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oListRunsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oListRunsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_oListRuns(string accessToken, string oauth_consumer_key, int projectId) {
            return base.Channel.GBS_oListRuns(accessToken, oauth_consumer_key, projectId);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oGetResultsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_oGetResults>, global::GBSClient.ServiceSOAP.IGBS_oGetResults {
        
        public GBS_oGetResultsClient() {
        }
        
        public GBS_oGetResultsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_oGetResultsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oGetResultsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oGetResultsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_oGetResults(string accessToken, string oauth_consumer_key, int runId, int ResultType) {
            return base.Channel.GBS_oGetResults(accessToken, oauth_consumer_key, runId, ResultType);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oNewRunClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_oNewRun>, global::GBSClient.ServiceSOAP.IGBS_oNewRun {
        
        public GBS_oNewRunClient() {
        }
        
        public GBS_oNewRunClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_oNewRunClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oNewRunClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oNewRunClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_oNewRun(string accessToken, string oauth_consumer_key, string title, int projectId, string zegbXML) {
            return base.Channel.GBS_oNewRun(accessToken, oauth_consumer_key, title, projectId, zegbXML);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oAuthUnitTest")]
    public interface IGBS_oAuthUnitTest {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oAuthUnitTest/GBS_oAuthUnitTest", ReplyAction="http://tempuri.org/IGBS_oAuthUnitTest/GBS_oAuthUnitTestResponse")]
        string GBS_oAuthUnitTest();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oAuthUnitTestClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_oAuthUnitTest>, global::GBSClient.ServiceSOAP.IGBS_oAuthUnitTest {
        
        public GBS_oAuthUnitTestClient() {
        }
        
        public GBS_oAuthUnitTestClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_oAuthUnitTestClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oAuthUnitTestClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_oAuthUnitTestClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_oAuthUnitTest() {
            return base.Channel.GBS_oAuthUnitTest();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_ListProjects")]
    public interface IGBS_ListProjects {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_ListProjects/GBS_ListProjects", ReplyAction="http://tempuri.org/IGBS_ListProjects/GBS_ListProjectsResponse")]
        string GBS_ListProjects(string accessToken);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_ListProjectsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_ListProjects>, global::GBSClient.ServiceSOAP.IGBS_ListProjects {
        
        public GBS_ListProjectsClient() {
        }
        
        public GBS_ListProjectsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_ListProjectsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_ListProjectsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_ListProjectsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_ListProjects(string accessToken) {
            return base.Channel.GBS_ListProjects(accessToken);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_ListRuns")]
    public interface IGBS_ListRuns {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_ListRuns/GBS_ListRuns", ReplyAction="http://tempuri.org/IGBS_ListRuns/GBS_ListRunsResponse")]
        string GBS_ListRuns(string accessToken, int projectId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_ListRunsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_ListRuns>, global::GBSClient.ServiceSOAP.IGBS_ListRuns {
        
        public GBS_ListRunsClient() {
        }
        
        public GBS_ListRunsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_ListRunsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_ListRunsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_ListRunsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_ListRuns(string accessToken, int projectId) {
            return base.Channel.GBS_ListRuns(accessToken, projectId);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_GetResults")]
    public interface IGBS_GetResults {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_GetResults/GBS_GetResults", ReplyAction="http://tempuri.org/IGBS_GetResults/GBS_GetResultsResponse")]
        string GBS_GetResults(string accessToken, int runId, int ResultType);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_GetResultsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_GetResults>, global::GBSClient.ServiceSOAP.IGBS_GetResults {
        
        public GBS_GetResultsClient() {
        }
        
        public GBS_GetResultsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_GetResultsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_GetResultsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_GetResultsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_GetResults(string accessToken, int runId, int ResultType) {
            return base.Channel.GBS_GetResults(accessToken, runId, ResultType);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_NewRun")]
    public interface IGBS_NewRun {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_NewRun/GBS_NewRun", ReplyAction="http://tempuri.org/IGBS_NewRun/GBS_NewRunResponse")]
        string GBS_NewRun(string accessToken, string title, int projectId, string zegbXML);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_NewRunClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_NewRun>, global::GBSClient.ServiceSOAP.IGBS_NewRun {
        
        public GBS_NewRunClient() {
        }
        
        public GBS_NewRunClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_NewRunClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_NewRunClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_NewRunClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_NewRun(string accessToken, string title, int projectId, string zegbXML) {
            return base.Channel.GBS_NewRun(accessToken, title, projectId, zegbXML);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_cGetResults")]
    public interface IGBS_cGetResults {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_cGetResults/GBS_cGetResults", ReplyAction="http://tempuri.org/IGBS_cGetResults/GBS_cGetResultsResponse")]
        string GBS_cGetResults(string username, string password, string accessToken, int runId, int ResultType);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_cGetResultsClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_cGetResults>, global::GBSClient.ServiceSOAP.IGBS_cGetResults {
        
        public GBS_cGetResultsClient() {
        }
        
        public GBS_cGetResultsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_cGetResultsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_cGetResultsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_cGetResultsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_cGetResults(string username, string password, string accessToken, int runId, int ResultType) {
            return base.Channel.GBS_cGetResults(username, password, accessToken, runId, ResultType);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_cNewRun")]
    public interface IGBS_cNewRun {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_cNewRun/GBS_cNewRun", ReplyAction="http://tempuri.org/IGBS_cNewRun/GBS_cNewRunResponse")]
        string GBS_cNewRun(string username, string password, string accessToken, string title, int projectId, string zegbXML);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_cNewRunClient : System.ServiceModel.ClientBase<global::GBSClient.ServiceSOAP.IGBS_cNewRun>, global::GBSClient.ServiceSOAP.IGBS_cNewRun {
        
        public GBS_cNewRunClient() {
        }
        
        public GBS_cNewRunClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GBS_cNewRunClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_cNewRunClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GBS_cNewRunClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GBS_cNewRun(string username, string password, string accessToken, string title, int projectId, string zegbXML) {
            return base.Channel.GBS_cNewRun(username, password, accessToken, title, projectId, zegbXML);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oGetResults")]
    public interface IGBS_oGetResults {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oGetResults/GBS_oGetResults", ReplyAction="http://tempuri.org/IGBS_oGetResults/GBS_oGetResultsResponse")]
        string GBS_oGetResults(string accessToken, string oauth_consumer_key, int runId, int ResultType);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oInitialize")]
    public interface IGBS_oInitialize {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oInitialize/GBS_oInitialize", ReplyAction="http://tempuri.org/IGBS_oInitialize/GBS_oInitializeResponse")]
        string GBS_oInitialize(string username, string password, string oauth_consumer_key, string oauth_consumer_secre);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oListProjects")]
    public interface IGBS_oListProjects {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oListProjects/GBS_oListProjects", ReplyAction="http://tempuri.org/IGBS_oListProjects/GBS_oListProjectsResponse")]
        string GBS_oListProjects(string accessToken, string oauth_consumer_key);
    }
}
