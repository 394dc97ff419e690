namespace GBSClient.ServiceSOAP {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oNewRunClient : System.ServiceModel.ClientBase<IGBS_oNewRun>, IGBS_oNewRun {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_oAuthUnitTestClient : System.ServiceModel.ClientBase<IGBS_oAuthUnitTest>, IGBS_oAuthUnitTest {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_ListProjectsClient : System.ServiceModel.ClientBase<IGBS_ListProjects>, IGBS_ListProjects {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_ListRunsClient : System.ServiceModel.ClientBase<IGBS_ListRuns>, IGBS_ListRuns {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_GetResultsClient : System.ServiceModel.ClientBase<IGBS_GetResults>, IGBS_GetResults {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_NewRunClient : System.ServiceModel.ClientBase<IGBS_NewRun>, IGBS_NewRun {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_cGetResultsClient : System.ServiceModel.ClientBase<IGBS_cGetResults>, IGBS_cGetResults {
        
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GBS_cNewRunClient : System.ServiceModel.ClientBase<IGBS_cNewRun>, IGBS_cNewRun {
        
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
}
