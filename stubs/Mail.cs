// Stand-in for the GeneXus .NET runtime's mail classes (GeneXus.Mail), handing on to MailKit.
// A failure is kept in ErrCode and ErrDescription, as the runtime's does, instead of an exception.
using System;
using System.Collections.Generic;
using System.IO;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace GeneXus.Mail
{
   public class GXMailRecipient
   {
      public string Name = "";
      public string Address = "";
   }

   public class GXMailMessage
   {
      public GXMailRecipient From = new GXMailRecipient();
      public List<GXMailRecipient> To = new List<GXMailRecipient>();
      public List<string> Attachments = new List<string>();
      public string Subject = "";
      public string HTMLText = "";

      public void Clear( )
      {
         To.Clear();
         Attachments.Clear();
         Subject = HTMLText = "";
      }
   }

   public class GXSMTPSession
   {
      readonly SmtpClient client = new SmtpClient();
      readonly string attachDir;
      public GXMailRecipient Sender = new GXMailRecipient();
      public string Host = "", UserName = "", Password = "";
      public int Port = 25;
      public short Secure, Authentication, ErrCode;
      public string ErrDescription = "";

      /* Relative attachment paths are taken from attachDir. */
      public GXSMTPSession( string attachDir ) { this.attachDir = attachDir; }

      void run( Action action )
      {
         ErrCode = 0;
         ErrDescription = "";
         try
         {
            action();
         }
         catch ( Exception e )
         {
            ErrCode = 1;
            ErrDescription = e.Message;
         }
      }

      void connect( )
      {
         client.Connect(Host, Port, Secure != 1 ? SecureSocketOptions.None : Port == 465 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTls);
      }

      /* An address that doesn't parse, the empty one among them, fails the send. */
      static MailboxAddress mailbox( GXMailRecipient recipient )
      {
         MailboxAddress address = MailboxAddress.Parse(recipient.Address);
         address.Name = recipient.Name;
         return address;
      }

      public void Login( )
      {
         run(() =>
         {
            connect();
            if ( Authentication == 1 )
               client.Authenticate(UserName, Password);
         });
      }

      public void Send( GXMailMessage msg )
      {
         run(() =>
         {
            MimeMessage mail = new MimeMessage();
            mail.From.Add(mailbox(msg.From));
            foreach ( GXMailRecipient to in msg.To )
               mail.To.Add(mailbox(to));
            mail.Subject = msg.Subject;
            BodyBuilder body = new BodyBuilder { HtmlBody = msg.HTMLText };
            foreach ( string file in msg.Attachments )
               body.Attachments.Add(Path.Combine(attachDir, file));
            mail.Body = body.ToMessageBody();
            if ( ! client.IsConnected )
               connect();
            client.Send(mail);
         });
      }

      public void Logout( )
      {
         run(() => client.Disconnect(true));
      }
   }
}
