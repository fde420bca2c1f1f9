/*
 * Backs the About page, which shows a fixed version label and opens a prefilled feedback email
 * when the link is tapped. The message text is English or Chinese depending on the app name.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;


namespace SuiShouYi
{
    public partial class About : PhoneApplicationPage
    {
        public About()
        {
            InitializeComponent();
            Version.Text = "Version:1.1.0";
        }

        private void HyperlinkButton_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Microsoft.Phone.Tasks.EmailComposeTask emailComposeTask = new Microsoft.Phone.Tasks.EmailComposeTask();

            // CompareTo returns 0 only when the app name matches exactly; any other name takes the
            // Chinese branch.
            if (AppResource.AppName.CompareTo("FreeTranslating") == 0)
            {
                emailComposeTask.Body = "Feedback from FreeTranslating：";
                emailComposeTask.Subject = "Feedback from FreeTranslating";
                emailComposeTask.To = "feedback@translator.example";
            }
            else
            {
                emailComposeTask.Body = "Feedback from 随手译：";
                emailComposeTask.Subject = "Feedback from 随手译";
                emailComposeTask.To = "feedback@translator.example";
            }

            // Show hands the prefilled message to the phone's email composer, and the user still
            // decides whether to send it.
            emailComposeTask.Show();
       }
        
    }
}
