/*
 * Holds a file name, recipients, subject and body text as public string fields, each set by the
 * constructor without checks.
 */
namespace BrabeDor
{
  public class EmailProperties
  {
    public string m_FileName;
    public string m_Recipients;
    public string m_Subject;
    public string m_BodyText;

    public EmailProperties(string fileName, string recipients, string subject, string bodyText)
    {
      m_FileName = fileName;
      m_Recipients = recipients;
      m_Subject = subject;
      m_BodyText = bodyText;
    }

  }
}
