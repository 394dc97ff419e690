namespace GBSClient.ServiceSOAP {
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_GetResults")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface IGBS_GetResults {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_GetResults/GBS_GetResults", ReplyAction="http://tempuri.org/IGBS_GetResults/GBS_GetResultsResponse")]
        string GBS_GetResults(string accessToken, int runId, int ResultType);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_ListProjects")]
    public interface IGBS_ListProjects {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_ListProjects/GBS_ListProjects", ReplyAction="http://tempuri.org/IGBS_ListProjects/GBS_ListProjectsResponse")]
        string GBS_ListProjects(string accessToken);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_ListRuns")]
    public interface IGBS_ListRuns {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_ListRuns/GBS_ListRuns", ReplyAction="http://tempuri.org/IGBS_ListRuns/GBS_ListRunsResponse")]
        string GBS_ListRuns(string accessToken, int projectId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_NewRun")]
    public interface IGBS_NewRun {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_NewRun/GBS_NewRun", ReplyAction="http://tempuri.org/IGBS_NewRun/GBS_NewRunResponse")]
        string GBS_NewRun(string accessToken, string title, int projectId, string zegbXML);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_cGetResults")]
    public interface IGBS_cGetResults {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_cGetResults/GBS_cGetResults", ReplyAction="http://tempuri.org/IGBS_cGetResults/GBS_cGetResultsResponse")]
        string GBS_cGetResults(string username, string password, string accessToken, int runId, int ResultType);
    }
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_cNewRun")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface IGBS_cNewRun {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_cNewRun/GBS_cNewRun", ReplyAction="http://tempuri.org/IGBS_cNewRun/GBS_cNewRunResponse")]
        string GBS_cNewRun(string username, string password, string accessToken, string title, int projectId, string zegbXML);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oAuthUnitTest")]
    public interface IGBS_oAuthUnitTest {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oAuthUnitTest/GBS_oAuthUnitTest", ReplyAction="http://tempuri.org/IGBS_oAuthUnitTest/GBS_oAuthUnitTestResponse")]
        string GBS_oAuthUnitTest();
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oListRuns")]
    public interface IGBS_oListRuns {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oListRuns/GBS_oListRuns", ReplyAction="http://tempuri.org/IGBS_oListRuns/GBS_oListRunsResponse")]
        string GBS_oListRuns(string accessToken, string oauth_consumer_key, int projectId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oNewRun")]
    public interface IGBS_oNewRun {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGBS_oNewRun/GBS_oNewRun", ReplyAction="http://tempuri.org/IGBS_oNewRun/GBS_oNewRunResponse")]
        string GBS_oNewRun(string accessToken, string oauth_consumer_key, string title, int projectId, string zegbXML);
    }
}
