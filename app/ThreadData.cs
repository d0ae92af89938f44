/*
 * Holds a start and end value and a worker index, all set together by the constructor.
 */
using System;

[Serializable]
public partial class ThreadData
{
    
    public  int start = 0;
    
    public  int end = 0;
    
    public  int WorkerIndex = 0;
    
    public ThreadData(int start, int end, int i)
    {
        this.start = start;
        this.end = end;
        this.WorkerIndex = i;
    }
}
