namespace VeldeRix.Gallery2.Protocol
{
    /// <summary>
    /// Status Codes.
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// Success.
        /// </summary>
        GR_STAT_SUCCESS = 0,

        /// <summary>
        /// Major version invalid.
        /// </summary>
        PROTO_MAJ_VER_INVAL = 101,

        /// <summary>
        /// Minor Version Invalid.
        /// </summary>
        PROTO_MIN_VER_INVAL = 102,

        /// <summary>
        /// Protocol version invalid.
        /// </summary>
        PROTO_VER_FMT_INVAL = 103,

        /// <summary>
        /// Protocol version missing.
        /// </summary>
        PROTO_VER_MISSING = 104,

        /// <summary>
        /// Password is wrong.
        /// </summary>
        PASSWD_WRONG = 201,
        
        /// <summary>
        /// Login Failed
        /// </summary>
        LOGIN_MISSING = 202,
        
        /// <summary>
        /// Unknown Command.
        /// </summary>
        UNKNOWN_CMD = 301,
        
        /// <summary>
        /// No permission to add.
        /// </summary>
        NO_ADD_PERMISSION = 401,
        
        /// <summary>
        /// No filename.
        /// </summary>
        NO_FILENAME = 402,
        
        /// <summary>
        /// Upload failed.
        /// </summary>
        UPLOAD_PHOTO_FAIL = 403,

        /// <summary>
        /// No write permission.
        /// </summary>
        NO_WRITE_PERMISSION = 404,
        
        /// <summary>
        /// No View Permission.
        /// </summary>
        NO_VIEW_PERMISSION = 405,
        
        /// <summary>
        /// No create album permission.
        /// </summary>
        NO_CREATE_ALBUM_PERMISSION = 501,
        
        /// <summary>
        /// Create album failed.
        /// </summary>
        CREATE_ALBUM_FAILED = 502,
        
        /// <summary>
        /// Move album failed.
        /// </summary>
        MOVE_ALBUM_FAILED = 503,
        
        /// <summary>
        /// Rotate image failed.
        /// </summary>
        ROTATE_IMAGE_FAILED = 504,
    }
}
