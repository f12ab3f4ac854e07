using UnityEngine;

    /// <summary>
    /// The type of pivot-alignment being used by the UI.
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// None (0) is the default for an unset field.
        /// </summary>
        None = 0,
        LeftTop = 1,
        RightTop = 2,
        LeftBot = 3,
        RightBot = 4,
        MiddleTop = 5,     
        MiddleBot = 6,      
    }
