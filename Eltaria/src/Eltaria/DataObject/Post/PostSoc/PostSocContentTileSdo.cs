/*
 * Content tile of a social post made of header, title, text, button and notification strings.
 * Equals and GetHashCode use the same six fields, so tiles with equal values also hash alike.
 * CheckMandatory reports whether the required texts are filled.
 */
using System;

namespace Eltaria.DataObject.Post.PostSoc
{
    public class PostSocContentTileSdo : ICloneable
    {
        public PscTileTypeSdo PscTileType { get; set; }
        public string Header { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Button { get; set; }
        public string Notif { get; set; }

        public object Clone()
        {
            return new PostSocContentTileSdo
            {
                PscTileType = PscTileType,
                Header = Header,
                Title = Title,
                Text = Text,
                Button = Button,
                Notif = Notif
            };
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PostSocContentTileSdo candidate)) return false;
            return PscTileType == candidate.PscTileType &&
                   Header == candidate.Header &&
                   Title == candidate.Title &&
                   Text == candidate.Text &&
                   Button == candidate.Button &&
                   Notif == candidate.Notif;
        }

        public override int GetHashCode()
        {
            // Hashes a value tuple of exactly the fields Equals compares, which keeps hashing
            // consistent with equality.
            return (PscTileType, Header, Title, Text, Button, Notif).GetHashCode();
        }

        public bool CheckMandatory()
        {
            // SmcSubmit tiles also need a non-blank Title. Every tile needs a non-blank Header,
            // Text and Button, and Notif is never required.
            if (PscTileType == PscTileTypeSdo.SmcSubmit && string.IsNullOrWhiteSpace(Title))
                return false;

            if (string.IsNullOrWhiteSpace(Header) || string.IsNullOrWhiteSpace(Text) || string.IsNullOrWhiteSpace(Button))
                return false;

            return true;
        }
    }
}
