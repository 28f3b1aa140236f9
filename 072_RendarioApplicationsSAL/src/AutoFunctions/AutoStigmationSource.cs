/*
 * Runs one beam's auto-stigmation action and collects the images it leaves behind. It follows the
 * same pattern as the autofocus counterpart, but under the child name "AutoStigmatorE" or
 * "AutoStigmatorI". The constructor resolves the action and its ".Images" collection through the
 * session and swallows any failure to find the collection. PerformAutoStigmation keeps the image
 * data source acquiring while the action runs. In GetImages, each image and its memento are also
 * kept reachable until that image's conversion is done.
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
    internal class AutoStigmationSource
    {
        private readonly IImageDataSource imageDataSource;
        private readonly ObjectModelAction autoStigmationAction;
        /// <summary>
        /// Null when the lookup failed, which makes GetImages return null.
        /// </summary>
        private readonly IImageCollection imageCollection;
        
        public AutoStigmationSource(ISessionInformation sessionInfo, string autoStigmationObjectName, BeamType beamType, IImageDataSource imageDataSource)
        {
            this.imageDataSource = imageDataSource;

            // initialize auto stigmation action
            string autoStigmationActionObjectName = GetAutoStigmationActionObjectName(autoStigmationObjectName, beamType);
            // Throws for beam types other than Electron and Ion, so the image collection lookup
            // below is only reached for those two.
            this.autoStigmationAction = new ObjectModelAction(sessionInfo, autoStigmationActionObjectName);

            // For the ion beam under "Instrument.AutoFunctions.AutoStigmators" this is
            // "Instrument.AutoFunctions.AutoStigmators.AutoStigmatorI.Images".
            string imageCollectionObjectName = GetAutoStigmationActionObjectName(autoStigmationObjectName, beamType) + ".Images";

            // initialize auto stigmation images
            try
            {
                this.imageCollection = (IImageCollection)sessionInfo.ObjectModel.GetObject(imageCollectionObjectName);                
            }
            catch 
            {
                // iCAInterface may not have been part of a system image, so ignore this
                // if image collection is required for the functioning of the auto stigmation algorithm, auto stigmation fails
            }
        }

        public IList<AdornedImage> GetImages()
        {
            // A missing collection and an empty one both return null instead of an empty list.
            if (this.imageCollection == null || this.imageCollection.Count <= 0)
            {
                return null;
            }

            IList<AdornedImage> adornedImages = new List<AdornedImage>();
            
            foreach (PersistableImage image in this.imageCollection)
            {
                Rendario.Imaging.Memento ownedMemento;
                
                // The metadata is labelled with this source's imaging source type, and the owned
                // memento is returned through the out parameter.
                var quantifiedMemento = MementoHelper.CreateMementoFromCom(image.Memento.Items, imageDataSource.GetImagingSourceType(), out ownedMemento);
                // The cast throws if a stored image does not implement IRawImage2, which ends the
                // whole call with no partial list returned.
                var asImage = new AdornedImage(Rendario.Imaging.RawImage.FromIRawImage2((IRawImage2)image.Image), ownedMemento, quantifiedMemento, string.Empty);
                asImage.IsValidRendarioImage = true;
                adornedImages.Add(asImage);

                // NOTE: these are needed to keep reference to the same object end up in destruction. 
                // Sal Types should copy this references if any.
                GC.KeepAlive(image.Memento);
                GC.KeepAlive(image);
            }

            return new ReadOnlyCollection<AdornedImage>(adornedImages);
        }

        public void PerformAutoStigmation(bool throwOnError = false)
        {
            // must have images to perform autostigmation, otherwise, will fail
            bool acquiring = imageDataSource.GetState() == ImageDataSourceState.Acquiring;

            // Acquisition is started only if it was idle, and the matching stop in the finally
            // block applies only then, so a caller's running acquisition is preserved.
            if (!acquiring)
            {
                imageDataSource.StartAcquiring();
            }

            try
            {
                // Start follows WaitForStartable, and a throw from either call is handled by the
                // catch below.
                autoStigmationAction.WaitForStartable();
                autoStigmationAction.Start();
            }
            catch (Exception exception)
            {
                // With throwOnError, the original exception is logged and a generic
                // ApplicationException without an inner exception is thrown. Otherwise the method
                // returns after logging.
                if (throwOnError)
                {
                    SalLogger.LogError($"Error on AutoStigmation - exception will be thrown\n{exception}");
                    throw new ApplicationException("An unidentified error has occurred.");
                }
                else
                {
                    SalLogger.LogError($"Error on AutoStigmation - exception will not be thrown\n{exception}");
                }
            }
            finally
            {
                // Runs on success, on a logged failure and on a rethrow alike.
                if (!acquiring)
                {
                    imageDataSource.StopAcquiring();
                }
            }
        }

        public void StopAutoStigmation()
        {
            // Stop is sent only if the action reports that it can be cancelled.
            if (this.autoStigmationAction.IsCancellable())
            {
                this.autoStigmationAction.Stop();
            }
        }

        /// <summary>
        /// Called twice in the constructor, so the action name and the image collection name always
        /// share the same beam-specific prefix.
        /// </summary>
        private string GetAutoStigmationActionObjectName(string autoStigmationObjectName, BeamType beamType)
        {
            string autoStigmationObjectModelName;

            switch (beamType)
            {
                case BeamType.Electron:
                    autoStigmationObjectModelName = "AutoStigmatorE";
                    break;
                case BeamType.Ion:
                    autoStigmationObjectModelName = "AutoStigmatorI";
                    break;
                default:
                    throw new SALAutoFunctionsException($"Unsupported beam type '{beamType}'");
            }

            return $"{autoStigmationObjectName}.{autoStigmationObjectModelName}";
        }
    }
}
