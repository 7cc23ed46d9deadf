namespace microArray.common
{
	using System;
	using System.Windows.Forms;

	public class HelpForm : System.Windows.Forms.Form
	{
		public HelpForm(string strTopic)
		{
		}
	}
}
