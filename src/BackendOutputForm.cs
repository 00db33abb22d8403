using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the send/outbox work (issue 6).
    internal class BackendOutputForm : Form
    {
        public void CanClose() { }
    }

    internal static class DetailSMSForm
    {
        public static DetailResult ShowDetail(OutboxSMSMessage message) { return DetailResult.None; }
        public static DetailResult ShowDetail(InboxMessage message) { return DetailResult.None; }
    }
}
