/*
 * Public fields only, with no methods or constructor; each field starts at null, zero or false
 * until assigned.
 */
namespace BrabeDor
{
  public class InternetDistributionParams
  {
    public string m_FileName;
    public string m_URL;
    public string m_httpDownload;
    public int m_Type;
    public int m_Port;
    public string m_UserName;
    public string m_Password;
    public bool m_UploadCheck;
    
  }
}
