/*
 * Tests incoming messages from end to end. Two files in the incoming folder each hold a sender
 * number on the first line and the text after it. Connecting should queue both files in
 * MainForm.newSmsRecived, with a sender name only where a contact's number matches. A second
 * connection must then queue nothing.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Calmera.Aweg.Client.Tests
{
    public class InboxTests
    {
        /// <summary>
        /// An SM line of the backend becomes a queued inbox message under the contact's name;
        /// once acknowledged, the next connection does not deliver it again.
        /// </summary>
        [Fact]
        public void ReceivedSmsIsQueuedUnderContactNameAndAcknowledged()
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(data, "incoming"));
            File.WriteAllText(Path.Combine(data, "incoming", "a.txt"), "+420777123456\nHello, Alice");
            File.WriteAllText(Path.Combine(data, "incoming", "b.txt"), "+420600000000\nFrom a stranger");
            // The contact's mobile number equals the sender in a.txt, so only that message can
            // carry a contact name; the finally block clears the contacts again.
            Contact alice = ContactsManager.Contacts.Add(990001, "Alice");
            alice.Numbers.Add(new ContactNumber(ContactNumberType.MobileTelephoneNumber, "+420777123456"));
            // An empty handler keeps the state event subscribed, so its delegate is non-null while
            // the backend raises state changes during the test.
            Backend.BackendStateChangedHandler ignore = delegate { };
            Backend.BackendStateChanged += ignore;
            try
            {
                StandIn.Use(data);
                MainForm.newSmsRecived.Clear();

                Backend.Connect();
                Assert.True(StandIn.WaitFor(() => MainForm.newSmsRecived.Count == 2));
                // Indexes 0 and 1 assume the messages are queued in the order of their files,
                // a.txt before b.txt.
                InboxMessage fromAlice = (InboxMessage)MainForm.newSmsRecived.ToArray()[0];
                InboxMessage fromStranger = (InboxMessage)MainForm.newSmsRecived.ToArray()[1];
                Assert.Equal("Alice", fromAlice.SenderName);
                Assert.Equal("Hello, Alice", fromAlice.Text);
                // The sender in b.txt matches no contact, so the message keeps a null sender name
                // instead of falling back to the number.
                Assert.Null(fromStranger.SenderName);
                // The pause before disconnecting gives the first connection time to acknowledge
                // what it delivered.
                Thread.Sleep(1500);
                Backend.Disconect();

                MainForm.newSmsRecived.Clear();
                Backend.Connect();
                Assert.True(StandIn.WaitFor(() => Backend.IsOnline));
                // A fixed wait after going online gives any redelivered message time to arrive
                // before the queue is checked as empty.
                Thread.Sleep(2500);
                Assert.Empty(MainForm.newSmsRecived);
            }
            finally
            {
                Backend.Disconect();
                Backend.BackendStateChanged -= ignore;
                ContactsManager.Contacts.Clear();
            }
        }
    }
}
