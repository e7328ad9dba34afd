/*
 * An optional action with optional notification and form targets, plus statement text.
 */
using System;

namespace Lornebex.Models.LegacyModels
{
	public class FormEvent
	{
		public OnChangeAction? Action { get; set; }

		public Guid? NotificationUid { get; set; }

		public Guid? FormUid { get; set; }
        
        public string Statement { get; set; }
    }
}
