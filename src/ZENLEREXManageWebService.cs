/*
 * Client proxy for the manage service that runs each call one of two ways, chosen by
 * ZENLEREXWebService.ConnectType. For any value other than 1 it acts as a SOAP-over-HTTP proxy
 * whose methods call Invoke and unpack the result array. For 1 the constructor loads a simulator
 * assembly from the application's WebService folder, and each method calls the same-named method
 * on that instance by reflection. ConnectType is read again in every method, so it has to keep its
 * construction-time value, since only the chosen path's state is set up.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data;
using ZENLEREX.Win.Common;


namespace ZENLEREX.Client.Manage {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ZENLEREXManageWebServiceSoap", Namespace="http://tempuri.org/")]


    public class ZENLEREXManageWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		// 这是WebService本身的对象
		private Object oSimulatorWebService = null;
		/// <summary>
		/// Set only in simulator mode, together with oSimulatorWebService; every simulator branch
		/// looks up its method on this type.
		/// </summary>
		private Type typeSimulatorWebService = null;

		/// <remarks/>
		System.Net.CookieContainer thisCookie = new System.Net.CookieContainer();

        /// <remarks/>
		[Category("新增"),
		Description("开始连接")]
		public event System.EventHandler BeginConnect;
        /// <remarks/>
		[Category("新增"),
		Description("结束连接")]
		public event System.EventHandler EndConnect;
        /// <remarks/>
        public ZENLEREXManageWebService(string sServer) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				// Assigning a CookieContainer makes the proxy keep cookies the server sets and
				// send them back on later calls through this instance.
				this.CookieContainer = this.thisCookie;
				// Timeout is in milliseconds, so SOAP calls wait up to 200 seconds.
				this.Timeout=200000;
				// sServer is joined with no separator check, so it is expected without a trailing
				// slash.
				this.Url = sServer+"/ZENLEREX_ERP1.1SERVER/ZENLEREXManageWebService.asmx";
			}
			else
			{
				// 仿真WebService
				Assembly oAssembly = Assembly.LoadFrom(Application.StartupPath+"\\WebService\\ZENLEREX.BR.SimulatorManageWebService.dll");
				// With throwOnError and ignoreCase both true, a missing type throws and the name
				// matches case-insensitively; CreateInstance then needs a public parameterless
				// constructor.
				typeSimulatorWebService = oAssembly.GetType("ZENLEREX.BR.SimulatorManageWebService.ZENLEREXManageWebService",true, true);
				oSimulatorWebService = Activator.CreateInstance(typeSimulatorWebService);
			}

        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataServer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetDataServer(out System.Data.DataSet outDataSet) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				// Invoke returns the method's return value at index 0 followed by its out
				// parameters, so results[1] is outDataSet.
				object[] results = this.Invoke("GetDataServer", new object[0]);
				outDataSet = ((System.Data.DataSet)(results[1]));
				return ((bool)(results[0]));
			}
			else
			{
				// The single slot is for the out parameter; MethodInfo.Invoke writes out values
				// back into the argument array, so outDataSet is read from methpara after the
				// call.
				object[] methpara = new object[1];

				MethodInfo md = typeSimulatorWebService.GetMethod("GetDataServer");
				bool lReturn = (bool)md.Invoke(oSimulatorWebService, methpara);
				outDataSet = ((System.Data.DataSet)(methpara[0]));
				return lReturn;
			} 
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetDataServer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetDataServer(System.Data.DataSet inDataSet, out System.Data.DataSet outDataSet) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				object[] results = this.Invoke("SetDataServer", new object[] {
                inDataSet});
				outDataSet = ((System.Data.DataSet)(results[1]));
				return ((bool)(results[0]));
			}
			else
			{
				// Slot 0 carries inDataSet in and slot 1 receives the out DataSet.
				object[] methpara = new object[2];
				methpara[0]=inDataSet;

				MethodInfo md = typeSimulatorWebService.GetMethod("SetDataServer");
				bool lReturn = (bool)md.Invoke(oSimulatorWebService, methpara);
				outDataSet = ((System.Data.DataSet)(methpara[1]));
				return lReturn;
			} 
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Login", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Login(string sDataServerName, string sUserCode, string sUserPassword, out System.Data.DataSet outDataSet) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				object[] results = this.Invoke("Login", new object[] {
                sDataServerName,
                sUserCode,
                sUserPassword});
				outDataSet = ((System.Data.DataSet)(results[1]));
				return ((bool)(results[0]));
			}
			else
			{
				// Arguments go in declaration order, and the fourth slot is left empty to receive
				// the out DataSet.
				object[] methpara = new object[4];
				methpara[0]=sDataServerName;
				methpara[1]=sUserCode;
				methpara[2]=sUserPassword;

				MethodInfo md = typeSimulatorWebService.GetMethod("Login");
				bool lReturn = (bool)md.Invoke(oSimulatorWebService, methpara);
				outDataSet = ((System.Data.DataSet)(methpara[3]));
				return lReturn;
			} 
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateSysDataBase", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CreateSysDataBase(out System.Data.DataSet outDataSet) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				object[] results = this.Invoke("CreateSysDataBase", new object[0]);
				outDataSet = ((System.Data.DataSet)(results[1]));
				return ((bool)(results[0]));
			}
			else
			{
				object[] methpara = new object[1];

				MethodInfo md = typeSimulatorWebService.GetMethod("CreateSysDataBase");
				bool lReturn = (bool)md.Invoke(oSimulatorWebService, methpara);
				outDataSet = ((System.Data.DataSet)(methpara[0]));
				return lReturn;
			} 
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Execute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Execute(System.Data.DataSet inDataSet, out System.Data.DataSet outDataSet) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				// BeginConnect and EndConnect are raised only on the SOAP path, never for the
				// simulator. EndConnect is raised also when Invoke throws.
				if(BeginConnect != null)
					BeginConnect(this, null);
                
				// If Invoke throws, the exception leaves the method after the finally block and
				// nothing below runs.
				object[] results;
				try
				{
					results = this.Invoke("Execute", new object[] {
					inDataSet});
					outDataSet = ((System.Data.DataSet)(results[1]));
				}
				finally
				{
					if(EndConnect != null)
						EndConnect(this, null);
				}

				// A false result is expected with an Exception table whose first row has Code and
				// Message; only "overtime" opens the login dialog, and other failures return false
				// with the server's reply.
				if(!((bool)(results[0])))
				{
					// 检查是否为重新登录
					string sErrCode = outDataSet.Tables["Exception"].Rows[0]["Code"].ToString();
					if( sErrCode == "overtime" )
					{
						// 重新登录
						MessageWindow.Show(outDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(),StaticVariable.MessageBoxTitle,MessageBoxButtons.OK,MessageBoxIcon.Error); 
					
						Assembly myAssembly;

						Type myType ;
						

						// The path is relative, so it resolves against the current directory, not
						// the startup folder used for the simulator DLL.
						myAssembly = Assembly.LoadFrom("ZENLEREX.Client.Manage.exe");


						myType = myAssembly.GetType("ZENLEREX.Client.Manage.LoginDialog", true, true);

						StaticVariable.LoginApplicationExit = false; //全局指定登陆时，登陆中未退出程序，如果不指定则退出程序
						
						// 登陆
						Form newForm = (Form)Activator.CreateInstance(myType);

						// The pending request reaches the login dialog through sinDataSet and is
						// cleared after the modal dialog closes; the outcome is read from
						// soutDataSet and bReturnValue below.
						StaticVariable.sinDataSet = inDataSet;
						newForm.ShowDialog();
						StaticVariable.sinDataSet = null;

						// 如果重新登陆成功，重新执行一遍
						if( StaticVariable.soutDataSet != null )
						{
							// A non-null soutDataSet replaces the reply and is reset so a later
							// call cannot pick it up; inDataSet is disposed here, so callers must
							// not reuse it once Execute returns this way.
							outDataSet = StaticVariable.soutDataSet;
							StaticVariable.soutDataSet = null;
							inDataSet.Dispose();
							return StaticVariable.bReturnValue;
						}
					}
				}
				// Reached on success, on other failures, and when the login dialog leaves
				// soutDataSet null, in which case the original failure reply is returned.
				return ((bool)(results[0]));
			}
			else
			{
				object[] methpara = new object[2];
				methpara[0]=inDataSet;

				MethodInfo md = typeSimulatorWebService.GetMethod("Execute");
				bool lReturn = (bool)md.Invoke(oSimulatorWebService, methpara);
				outDataSet = ((System.Data.DataSet)(methpara[1]));
				return lReturn;
			} 
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Register", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Register(System.Data.DataSet inDataSet, out System.Data.DataSet outDataSet) {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				// Unlike Execute, no try/finally surrounds Invoke here, so EndConnect is not
				// raised if it throws.
				if(BeginConnect != null)
					BeginConnect(this, null);
                
				object[] results = this.Invoke("Register", new object[] {inDataSet});
				outDataSet = ((System.Data.DataSet)(results[1]));

				if(EndConnect != null)
					EndConnect(this, null);

				// Register returns a string rather than a success flag, so results[0] is cast to
				// string.
				return ((string)(results[0]));
			}
			else
			{
				object[] methpara = new object[2];
				methpara[0]=inDataSet;
				

				MethodInfo md = typeSimulatorWebService.GetMethod("Register");
				string lRetrun = (string)md.Invoke(oSimulatorWebService, methpara);
				outDataSet = ((System.Data.DataSet)(methpara[1]));
				return lRetrun;
			} 
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIISPhysiPath", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetIISPhysiPath() {
			if( ZENLEREXWebService.ConnectType!=1)
			{
				if(BeginConnect != null)
					BeginConnect(this, null);

				object[] results;
				try
				{
					// There are no out parameters; the DataSet is the return value at results[0].
					results = this.Invoke("GetIISPhysiPath", new object[0]);
				}
				finally
				{
					if(EndConnect != null)
						EndConnect(this, null);
				}

				return ((System.Data.DataSet)(results[0]));
			}
			else
			{
				// The method takes no arguments, so an empty array is passed and the DataSet comes
				// back as Invoke's return value.
				object[] methpara = new object[0];

				MethodInfo md = typeSimulatorWebService.GetMethod("GetIISPhysiPath");
				System.Data.DataSet dsReturn = (System.Data.DataSet)md.Invoke(oSimulatorWebService, methpara);
				return dsReturn;
			} 
        }

    }
}
