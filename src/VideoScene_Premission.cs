/*
 * Serializable record pairing a name and video page type with a level number.
 */
using System;

[Serializable]
public class VideoScene_Premission {
    
    public string name;
    public _VIDEO_PAGE videoType;
    public int levelNumOpen;
}
