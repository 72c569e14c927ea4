/*
 * Serializable contact record for an administrator: a name plus email, phone and mobile strings,
 * all overridable.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [System.Serializable]
    public class AdminInfo
    {
        public virtual string Name { get; set; }

        public virtual string Email { get; set; }

        public virtual string Phone { get; set; }

        public virtual string Mobile { get; set; }
    }
}
