/*
 * Pairs a conversation with string ID and ParentID links for tree display.
 */
using System;

namespace Lornebex.Models
{
    public class ConversationsTreeNode
    {
        public String ID { get; set; }
        public String ParentID { get; set; }

        public ConversationExtendedModel Conversation { get; set; }
    }
}
