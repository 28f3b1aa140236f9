/*
 * Runs one beam's autofocus routine in the instrument object model and collects the images it
 * leaves behind. The constructor looks up the action object and its ".Images" collection by name
 * through the session. PerformAutoFocus makes sure the image data source is acquiring while the
 * action runs, and StopAutoFocus cancels the action. GetImages turns the stored images into
 * AdornedImage objects, tagging their metadata with the data source's imaging source type. The
 * object name ends in ".AutoFocusE" or ".AutoFocusI" depending on the beam type, and any other
 * beam type throws during construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Imaging;
using Rendario.XT.Instrument.gen;
using Rendario.Imaging.gen;
using IRawImage = Rendario.Imaging.gen.IRawImage;
using IRawImage2 = Rendario.Imaging.gen.IRawImage2;

namespace Rendario.Applications.SAL.AutoFunctions
{
    internal class AutoFocusSource    
    {
        /// <summary>
        /// Its acquisition is switched on around a run, and its imaging source type labels the
        /// metadata that GetImages converts.
        /// </summary>
        private readonly IImageDataSource imageDataSource;
        private readonly ObjectModelAction autoFocusAction;                
        /// <summary>
        /// Stays null when the lookup in the constructor throws, and GetImages then returns null.
        /// </summary>
        private readonly IImageCollection imageCollection;

        public AutoFocusSource(ISessionInformation sessionInfo, string autoFocusObjectName, BeamType beamType, IImageDataSource imageDataSource)
        {
            this.imageDataSource = imageDataSource;

            // initialize auto focus action
            string autoFocusActionObjectName = GetAutoFocusActionObjectName(autoFocusObjectName, beamType);
            this.autoFocusAction = new ObjectModelAction(sessionInfo, autoFocusActionObjectName);

            // initialize autofocus images
            string imageCollectionObjectName = GetAutoFocusActionObjectName(autoFocusObjectName, beamType) + ".Images";

            // Any failure in the lookup or the cast is swallowed, which leaves imageCollection
            // null.
            try
            {                
                this.imageCollection = (IImageCollection)sessionInfo.ObjectModel.GetObject(imageCollectionObjectName);
            }
            catch (Exception)
            {
                // iCAInterface may not have been part of a system image, so ignore this
                // if image collection is required for the functioning of the AF algorithm, AF fails
            }
        }

        public IList<AdornedImage> GetImages()
        {
            // A missing collection and an empty one both give null rather than an empty list, so
            // callers must test for null.
            if (this.imageCollection == null || this.imageCollection.Count <= 0)
            {
                return null;
            }

            IList<AdornedImage> adornedImages = new List<AdornedImage>();
            
            foreach (PersistableImage image in this.imageCollection)
            {
                Rendario.Imaging.Memento ownedMemento;
                // Builds the quantified metadata from the COM memento items, and the out parameter
                // receives the owned memento; both are handed to AdornedImage.
                var quantifiedMemento = MementoHelper.CreateMementoFromCom(image.Memento.Items, imageDataSource.GetImagingSourceType(), out ownedMemento);
                // The cast throws InvalidCastException if a stored image does not implement
                // IRawImage2, and that aborts the whole call.
                var asImage = new AdornedImage(Rendario.Imaging.RawImage.FromIRawImage2((IRawImage2)image.Image), ownedMemento, quantifiedMemento, string.Empty);
                asImage.IsValidRendarioImage = true;
                adornedImages.Add(asImage);
            }

            // The caller gets a read-only view, so the returned list cannot be added to or removed
            // from.
            return new ReadOnlyCollection<AdornedImage>(adornedImages);
        }

        public void PerformAutoFocus(bool throwOnError = false)
        {
            // must have images to perform autofocus, otherwise, will fail
            bool acquiring = imageDataSource.GetState() == ImageDataSourceState.Acquiring;

            // Acquisition is started only when it was not already running, and the finally block
            // stops it only in that same case, so an acquisition the caller had running is left
            // running.
            if (!acquiring)
            {
                imageDataSource.StartAcquiring();
            }

            try
            {
                // Start is issued only after WaitForStartable returns. If either call throws, the
                // catch below decides whether the error reaches the caller.
                autoFocusAction.WaitForStartable();
                autoFocusAction.Start();
            }
            catch (Exception exception)
            {
                // With throwOnError, the original exception is logged and replaced by a generic
                // ApplicationException that carries no inner exception. Without it, the error is
                // only logged and the method returns normally.
                if (throwOnError)
                {
                    SalLogger.LogError($"Error on AutoFocus - exception will be thrown\n{exception}");
                    throw new ApplicationException("An unidentified error has occurred.");
                }
                else
                {
                    SalLogger.LogError($"Error on AutoFocus - exception will not be thrown\n{exception}");
                }
            }
            finally
            {
                // This also runs when the ApplicationException is thrown, so an acquisition
                // started here is stopped on every path.
                if (!acquiring)
                {
                    imageDataSource.StopAcquiring();
                }
            }            
        }

        public void StopAutoFocus()
        {
            // Stop is sent only while the action reports that it can be cancelled; otherwise this
            // call does nothing.
            if (this.autoFocusAction.IsCancellable())
            {
                this.autoFocusAction.Stop();
            }
        }

        /// <summary>
        /// Shared by both constructor lookups, so the action and its image collection always
        /// resolve under the same beam-specific child name.
        /// </summary>
        private static string GetAutoFocusActionObjectName(string autoFocusObjectName, BeamType beamType)
        {
            string autoFocusObjectModelName;

            switch (beamType)
            {
                case BeamType.Electron:
                    autoFocusObjectModelName = "AutoFocusE";
                    break;
                case BeamType.Ion:
                    autoFocusObjectModelName = "AutoFocusI";
                    break;
                default:
                    throw new SALAutoFunctionsException($"Unsupported beam type '{beamType}'");
            }

            return $"{autoFocusObjectName}.{autoFocusObjectModelName}";
        }
    }

}
