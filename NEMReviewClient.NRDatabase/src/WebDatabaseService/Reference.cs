namespace NEM_Review_Client.NRDatabase.WebDatabaseService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void ReadDataCompletedEventHandler(object sender, ReadDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void ReadData_BZip2CompletedEventHandler(object sender, ReadData_BZip2CompletedEventArgs e);
}
