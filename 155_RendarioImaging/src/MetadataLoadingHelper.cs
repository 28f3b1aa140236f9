/*
 * Reads two strings from a bitmap's embedded metadata and turns them into quantified metadata plus
 * a Memento. The JPEG and PNG loaders differ only in the query paths they pass to one shared
 * routine. That routine fetches both strings, deserializes the first, and parses the second as XML
 * into a MementoItemCollection. If only the second string exists, the metadata is built from the
 * Memento instead.
 */
using System;
using System.IO;
using Rendario.Common;
using System.Windows.Media.Imaging;

using Imaging = Rendario.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace Rendario.Imaging
{
    class MetadataLoadingHelper
    {
        /// <summary>
        /// Query paths into the JPEG APP1 EXIF directory that hold the metadata and context
        /// strings.
        /// </summary>
        static string jpegMetadataQuery = @"/app1/ifd/exif:{uint=34683}";
        static string jpegContextQuery = @"/app1/ifd/exif:{uint=34682}";

        /// <summary>
        /// Indexed text-entry paths for the same two strings in PNG files.
        /// </summary>
        static string pngMetadataQuery = @"/[0]Text/Metadata";
        static string pngContextQuery = @"/[1]Text/MetadataAsINI";


        public static void LoadJpegMetadata(BitmapSource image, 
                                            out IMetadataQuantified metadata, 
                                            out String contextAsString, 
                                            out Memento memento)
        {
            LoadMetadataFromBitmapSource(image, 
                jpegMetadataQuery, jpegContextQuery, 
                out metadata, out contextAsString, out memento);
        }


        public static void LoadPngMetadata(BitmapSource image, 
                                           out IMetadataQuantified metadata, 
                                           out String contextAsString, 
                                           out Memento memento)
        {
            LoadMetadataFromBitmapSource(image, 
                pngMetadataQuery, pngContextQuery, 
                out metadata, out contextAsString, out memento);
        }


        /// <summary>
        /// On an empty catch, outputs keep whatever was assigned before the failure, so metadata
        /// may be set while memento stays null.
        /// </summary>
        static void LoadMetadataFromBitmapSource(BitmapSource image, 
                                                 string metadataQuery, string contextQuery,
                                                 out IMetadataQuantified metadata, 
                                                 out String contextAsString,
                                                 out Memento memento)
        {
            // Out parameters must be assigned on every path, including when the bitmap has no
            // metadata.
            metadata = null;
            contextAsString = null;
            memento = null;
            BitmapMetadata metadataObject = image.Metadata as BitmapMetadata;
            String metadataString = null;

            // Fetch Metadata queries
            if (metadataObject != null)
            {
                // A missing query or a non-string value yields null, which the IsNullOrEmpty
                // checks below skip.
                metadataString = metadataObject.GetQuery(metadataQuery) as String;
                contextAsString = metadataObject.GetQuery(contextQuery) as String;
            }

            // Deserialize the obtained queries
            try
            {
                if (!String.IsNullOrEmpty(metadataString))
                {
                    metadata = Rendario.Common.Metadata.MetadataQuantified.Deserialize(metadataString);
                }

                if (!String.IsNullOrEmpty(contextAsString))
                {

                    // Context text is expected to be XML for a MementoItemCollection.
                    System.Xml.Serialization.XmlSerializer xSerializer = new System.Xml.Serialization.XmlSerializer(typeof(MementoItemCollection));

                    using (MemoryStream memStream = new MemoryStream())
                    {
                        StreamWriter memWriter = new StreamWriter(memStream);
                        memWriter.Write(contextAsString);
                        memWriter.Flush();

                        memStream.Position = 0; // Important to reset the pointer to point to the begining!
                        MementoItemCollection coll = (MementoItemCollection)xSerializer.Deserialize(memStream);
                        memento = new Memento(coll);

                        // Metadata from the first query takes precedence; the Memento is only a
                        // fallback.
                        if (metadata == null)
                        {
                            metadata = Memento.ConvertToMetadata(memento);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
