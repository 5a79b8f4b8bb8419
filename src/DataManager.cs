using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// CSV 데이터 파일 관리. StreamingAssets 의 (이름).csv 를 읽어 이름별로 보관한다.
/// </summary>
public class DataManager
{
    private Dictionary<string, CsvData> _dataList = new Dictionary<string, CsvData>();

    public void ReadData(string name)
    {
        string path = Path.Combine(Application.streamingAssetsPath, name + ".csv");
        _dataList[name] = new CsvData(File.ReadAllLines(path));
    }

    public CsvData GetData(string name)
    {
        return _dataList[name];
    }
}
