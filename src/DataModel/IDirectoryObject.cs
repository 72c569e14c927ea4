/*
 * Declares the editable fields every directory entry shares; OwnerId may be null, while ImageId is
 * always a plain int.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    public interface IDirectoryObject
    {
        int Id { get; set; }

        string Name { get; set; }

        string ShortName { get; set; }

        string Alias { get; set; }

        bool IsDisabled { get; set; }
        bool IsDeleted { get; set; }

        Nullable<int> OwnerId { get; set; }
        
        int ImageId { get; set; }
    }
}
