namespace GBSClient.ServiceGBSSOAP {
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSOAP.IGBS_oListRuns")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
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
