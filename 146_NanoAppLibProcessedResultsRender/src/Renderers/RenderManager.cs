/*
 * Runs a chain of render stages for one tile. Stages queued with AddRenderStyle run in order on
 * Render: each stage except the last draws into a scratch bitmap tagged with its output type, and
 * the last draws straight into the caller's bitmap. Stages fetch their source images through
 * GetRenderInputImage(s), which prefers the newest scratch bitmap of a type and otherwise falls
 * back to bitmaps given with AddInput. Scratch bitmaps live in a per-thread list shared by every
 * manager on that thread, so stages and inputs must be added before Render.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace NanoAppLib.ProcessedResultsRendering.TileImageProviderUtils.Renderers
{
    public class RenderManager
    {
        /// <summary>
        /// Because Input is zero, HasFlag(ResourceType.Input) is true for any value, so every
        /// lookup can fall back to the added inputs.
        /// </summary>
        [System.Flags]
        public enum ResourceType
        {
            Input = 0,
            Generated = 1
        }

        private readonly System.Drawing.Size _tilesize;
        /// <summary>
        /// Per-thread scratch buffers reused across managers and calls. There is one per queued
        /// stage except the last, and each is tagged with the type its stage wrote, or None.
        /// </summary>
        [System.ThreadStatic] private static System.Collections.Generic.List<RenderImage> _renderOutput;

        private readonly System.Collections.Generic.List<System.Tuple<IRenderStyle, ImageRenderType>> _renderQueue;
        private readonly System.Collections.Generic.List<RenderImage> _renderInputs;

        public RenderManager(System.Drawing.Size tilesize)
        {
            _tilesize = tilesize;

            _renderQueue = new System.Collections.Generic.List<System.Tuple<IRenderStyle, ImageRenderType>>();
            _renderInputs = new System.Collections.Generic.List<RenderImage>();
        }

        public void AddInput(System.Collections.Generic.IEnumerable<System.Tuple<System.Drawing.Bitmap, ImageRenderType>> inputImages)
        {
            _renderInputs.AddRange(inputImages.Select(i => new RenderImage(i.Item1, i.Item2)));
        }

        public void AddInput(System.Drawing.Bitmap input, ImageRenderType outputType)
        {
            _renderInputs.Add(new RenderImage(input, outputType));
        }

        public void AddRenderStyle(IRenderStyle renderStyle, ImageRenderType outputType)
        {
            _renderQueue.Add(new System.Tuple<IRenderStyle, ImageRenderType>(renderStyle, outputType));
        }

        public void AddRenderStyle(System.Collections.Generic.IEnumerable<System.Tuple<IRenderStyle, ImageRenderType>> renderQueue)
        {
            _renderQueue.AddRange(renderQueue);
        }

        public System.Collections.Generic.IEnumerable<System.Drawing.Bitmap> GetRenderInputImages(ImageRenderType renderOutputType, ResourceType resourceType = ResourceType.Generated)
        {
            // A non-empty generated match wins outright; an empty one falls through to the inputs.
            if(resourceType.HasFlag(ResourceType.Generated) && _renderOutput != null)
            {
                var outputImages = _renderOutput.Where(o => o.ImageType == renderOutputType).Select(o => o.Image).ToList();
                if(outputImages.Any()) return outputImages;
            }

            if(resourceType.HasFlag(ResourceType.Input))
            {
                return _renderInputs.Where(o => o.ImageType == renderOutputType).Select(o => o.Image).ToList();
            }

            return new System.Collections.Generic.List<Bitmap>();
        }

        public System.Drawing.Bitmap GetRenderInputImage(ImageRenderType renderOutputType, ResourceType resourceType = ResourceType.Generated)
        {
            // Takes the last match, which is the most recent stage of that type; with Phase
            // buffers 0 and 1, buffer 1 is returned. Returns null when nothing matches.
            return GetRenderInputImages(renderOutputType, resourceType).LastOrDefault();
        }
    
        public void Render(System.Drawing.Bitmap output)
        {
            EnsureOutputBuffersExist();
            // Clears tags left by an earlier Render or by another manager on this thread, so a
            // stage cannot read stale output of a type not yet produced in this run.
            foreach(var buffer in _renderOutput)
            {
                buffer.ImageType = ImageRenderType.None;
            }

            for(int i = 0; i < _renderQueue.Count; i++)
            {
                // With a single queued stage there are no buffers and it renders directly to the
                // output; an empty queue renders nothing.
                if(i == _renderQueue.Count - 1)
                {
                    _renderQueue[i].Item1.Render(output);
                }
                else
                {
                    _renderQueue[i].Item1.Render(_renderOutput[i].Image);
                    _renderOutput[i].ImageType = _renderQueue[i].Item2;
                }
            }
        }

        private void EnsureOutputBuffersExist()
        {
            // Existing buffers are reused when there are enough for this queue and all match the
            // tile size; otherwise the whole list is rebuilt.
            if(_renderOutput != null && _renderOutput.Count >= _renderQueue.Count - 1 && _renderOutput.All(b => b.Image.Size == _tilesize))
            {
                return;
            }

            lock(this)
            {
                // Math.Max keeps the capacity non-negative when the queue is empty and Count - 1
                // is -1.
                _renderOutput = new System.Collections.Generic.List<RenderImage>(System.Math.Max(0, _renderQueue.Count - 1));
                for(int i = 0; i < _renderQueue.Count - 1; i++)
                {
                    _renderOutput.Add(new RenderImage(new Bitmap(_tilesize.Width, _tilesize.Height, PixelFormat.Format32bppArgb), ImageRenderType.None));
                }
            }
        }
    }
}
