/*
 * Value struct holding one download-progress snapshot: overall and per-file percentages, an asset
 * id, a file count, and downloaded and total sizes; assigning it copies every field.
 */
using UnityEngine;
using BestHTTP;
using AssetsCtrl;

namespace AssetsCtrl
{
    public struct ProgressItem
    {
        //当前的百分比
        public float percent;
        //当前下载进度
        public float percentByFile;
        public string assetId;
        //要下载的总文件数量
        public int totalToDownload;
        //已经下载的总量
        public double totalDownloaded;
        //总要下载的长度
        public double totalSize;
    }
}
