/*
 * Touch events feed a single Path: each Down starts a new stroke with MoveTo, while Move and Up
 * extend it with LineTo. Every change invalidates the view, so OnDraw repaints the whole path with
 * the shared paint. GetSignature renders the same path and paint onto a new bitmap, and Clear
 * empties the path for a new signature.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Vallalor.Babel.Droid.CustomControls
{
    /// <summary>
    /// Signature field of the electronic delivery note: the finger strokes are drawn as lines and
    /// can be taken as a bitmap on white.
    /// </summary>
    public class AndroidSignatureView : Android.Views.View
    {
        private Path path = new Path();
        private Paint paint = new Paint();

        public AndroidSignatureView(Context context) : base(context)
        {
            InitPaint();
        }

        public AndroidSignatureView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitPaint();
        }

        private void InitPaint()
        {
            // The Stroke style draws only the outline of the path, so the segments appear as lines
            // instead of filled areas.
            paint.Color = Color.Black;
            paint.SetStyle(Paint.Style.Stroke);
        }

        public float StrokeWidth
        {
            set
            {
                paint.StrokeWidth = value;
                Invalidate();
            }
        }

        public void Clear()
        {
            path.Reset();
            Invalidate();
        }

        /// <summary>
        /// The signature in the size of the view, black strokes on white.
        /// </summary>
        public Bitmap GetSignature()
        {
            // Rgb565 has no alpha channel, so the DrawColor that follows is what gives the
            // unmarked areas their white background.
            Bitmap bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Rgb565);
            Canvas canvas = new Canvas(bitmap);
            canvas.DrawColor(Color.White);
            canvas.DrawPath(path, paint);
            return bitmap;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            canvas.DrawPath(path, paint);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    path.MoveTo(e.GetX(), e.GetY());
                    break;
                case MotionEventActions.Move:
                case MotionEventActions.Up:
                    path.LineTo(e.GetX(), e.GetY());
                    break;
                default:
                    // Other actions, such as a cancelled gesture, return false and are reported as
                    // not handled, so the path is left unchanged and nothing is repainted.
                    return false;
            }
            Invalidate();
            return true;
        }
    }
}
