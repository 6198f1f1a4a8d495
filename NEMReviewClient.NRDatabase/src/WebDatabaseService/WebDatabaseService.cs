namespace NEM_Review_Client.NRDatabase.WebDatabaseService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebDatabaseServiceSoap", Namespace="lornelix.Web.Services")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public partial class WebDatabaseService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ReadDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadData_BZip2OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WebDatabaseService(string url) {
            this.Url = url;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ReadDataCompletedEventHandler ReadDataCompleted;
        
        /// <remarks/>
        public event ReadData_BZip2CompletedEventHandler ReadData_BZip2Completed;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("lornelix.Web.Services/ReadData", RequestNamespace="lornelix.Web.Services", ResponseNamespace="lornelix.Web.Services", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable ReadData(string grID, long licenceID, string dataSource, string sql, string[] parameterNames, object[] parameterValues) {
            object[] results = this.Invoke("ReadData", new object[] {
                        grID,
                        licenceID,
                        dataSource,
                        sql,
                        parameterNames,
                        parameterValues});
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void ReadDataAsync(string grID, long licenceID, string dataSource, string sql, string[] parameterNames, object[] parameterValues) {
            this.ReadDataAsync(grID, licenceID, dataSource, sql, parameterNames, parameterValues, null);
        }
        
        /// <remarks/>
        public void ReadDataAsync(string grID, long licenceID, string dataSource, string sql, string[] parameterNames, object[] parameterValues, object userState) {
            if ((this.ReadDataOperationCompleted == null)) {
                this.ReadDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadDataOperationCompleted);
            }
            this.InvokeAsync("ReadData", new object[] {
                        grID,
                        licenceID,
                        dataSource,
                        sql,
                        parameterNames,
                        parameterValues}, this.ReadDataOperationCompleted, userState);
        }
        
        private void OnReadDataOperationCompleted(object arg) {
            if ((this.ReadDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadDataCompleted(this, new ReadDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public void ReadData_BZip2Async(string grID, long licenceID, string dataSource, string sql, string[] parameterNames, object[] parameterValues) {
            this.ReadData_BZip2Async(grID, licenceID, dataSource, sql, parameterNames, parameterValues, null);
        }
        
        /// <remarks/>
        public void ReadData_BZip2Async(string grID, long licenceID, string dataSource, string sql, string[] parameterNames, object[] parameterValues, object userState) {
            if ((this.ReadData_BZip2OperationCompleted == null)) {
                this.ReadData_BZip2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadData_BZip2OperationCompleted);
            }
            this.InvokeAsync("ReadData_BZip2", new object[] {
                        grID,
                        licenceID,
                        dataSource,
                        sql,
                        parameterNames,
                        parameterValues}, this.ReadData_BZip2OperationCompleted, userState);
        }
        
        private void OnReadData_BZip2OperationCompleted(object arg) {
            if ((this.ReadData_BZip2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadData_BZip2Completed(this, new ReadData_BZip2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("lornelix.Web.Services/ReadData_BZip2", RequestNamespace="lornelix.Web.Services", ResponseNamespace="lornelix.Web.Services", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [LorneLix.Web.SoapExtensions.BZip2CompressionSoapExtensionAttribute(-1)]
        public System.Data.DataTable ReadData_BZip2(string grID, long licenceID, string dataSource, string sql, string[] parameterNames, object[] parameterValues) {
            object[] results = this.Invoke("ReadData_BZip2", new object[] {
                        grID,
                        licenceID,
                        dataSource,
                        sql,
                        parameterNames,
                        parameterValues});
            return ((System.Data.DataTable)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadData_BZip2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadData_BZip2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
}
