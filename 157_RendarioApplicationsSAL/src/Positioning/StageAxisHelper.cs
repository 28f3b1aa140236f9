namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// Translates stage axis masks between the abstraction layer's bit layout and the server's. The
    /// two layouts swap the rotation and tilt bits; every other bit keeps its place.
    /// </summary>
    internal class StageAxisHelper
    {
        /// <summary>
        /// Server bit 16 sets Tilt and bit 8 sets Rotation. For example, a server mask of 19 (X, Y
        /// and 16) gives X, Y and Tilt. Unknown server bits are dropped.
        /// </summary>
        public static StageAxisMask GetAxisMask( int serverAxisMask )
        {
            var salAxisMask = StageAxisMask.None;
            if( ( serverAxisMask & 1 ) == 1 ) salAxisMask |= StageAxisMask.X;
            if( ( serverAxisMask & 2 ) == 2 ) salAxisMask |= StageAxisMask.Y;
            if( ( serverAxisMask & 4 ) == 4 ) salAxisMask |= StageAxisMask.Z;
            if( ( serverAxisMask & 16 ) == 16 ) salAxisMask |= StageAxisMask.Tilt;
            if( ( serverAxisMask & 8 ) == 8 ) salAxisMask |= StageAxisMask.Rotation;
            if( ( serverAxisMask & 32 ) == 32 ) salAxisMask |= StageAxisMask.CameraXY;

            return salAxisMask;
        }

        /// <summary>
        /// Inverse of GetAxisMask: enum bit 8 goes to server bit 16 and enum bit 16 to server bit
        /// 8. For example, enum 24 gives server 24, and enum 8 alone gives server 16.
        /// </summary>
        public static int GetServerAxisMask( StageAxisMask axisMask )
        {
            var serverAxisMask = 0;
            if( ( ( int )axisMask & 1 ) == 1 ) serverAxisMask |= 1 << 0;
            if( ( ( int )axisMask & 2 ) == 2 ) serverAxisMask |= 1 << 1;
            if( ( ( int )axisMask & 4 ) == 4 ) serverAxisMask |= 1 << 2;
            if( ( ( int )axisMask & 8 ) == 8 ) serverAxisMask |= 1 << 4;
            if( ( ( int )axisMask & 16 ) == 16 ) serverAxisMask |= 1 << 3;
            if( ( ( int )axisMask & 32 ) == 32 ) serverAxisMask |= 1 << 5;

            return serverAxisMask;
        }
    }
}
