/*
 * Holds a session's connection values, object model and view server as read-only properties.
 * ObjectModelObject reads ObjectModel from it before every fetch, so the derived wrappers reach
 * the object model through this object.
 */
using Rendario.Applications.SAL;
using RENDARIO = Common;

namespace Rendario.Applications.SAL.Infrastructure
{
  public class SessionInformation : ISessionInformation
  {
    #region private members

    private string serverAddress;
    private string userName;
    private string encryptedPassword;
    private RENDARIO.RendarioObjectmodelObject objectModel;
    private ViewServerLib.ViewServer viewServer;

    #endregion

    #region constructor

    /// <summary>
    /// Stores the arguments unchanged and validates none of them, so null values reach the
    /// properties as given.
    /// </summary>
    public SessionInformation(string serverAddress, string userName, string encryptedPassword, RENDARIO.RendarioObjectmodelObject objectModel, ViewServerLib.ViewServer viewServer)
    {
      this.serverAddress = serverAddress;
      this.userName = userName;
      this.encryptedPassword = encryptedPassword;
      this.objectModel = objectModel;
      this.viewServer = viewServer;
    }

    #endregion

    #region ISessionInformation Members

    public string ServerAddress
    {
      get { return this.serverAddress;}
    }

    public string UserName
    {
      get { return this.userName;}
    }

    public string EncryptedPassword
    {
      get { return encryptedPassword;}
    }

    public RENDARIO.RendarioObjectmodelObject ObjectModel
    {
      get { return this.objectModel;}
    }

    public ViewServerLib.ViewServer ViewServer
    {
      get { return this.viewServer; }
    }

    #endregion
  }
}
