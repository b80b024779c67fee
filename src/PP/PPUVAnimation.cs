/*
 * Holds precomputed sprite-sheet frames, each a UV offset paired with its size, and looks them up
 * by index or by time within a loop.
 */
using UnityEngine;

namespace PP
{
	public class PPUVAnimation
	{
		public Vector2[] frames;	// 预先计算uv offset, 减少运行时开销
		public Vector2[] UVDimensions; // 每一帧的UV大小

		public void GetFrame(int index, ref Vector2 uv, ref Vector2 dm)
		{
			if (index >= frames.Length)
			{
				// The index wraps, so with 8 frames, index 10 gives frame 2.
				index %= frames.Length;
			}

			uv = frames[index];
			dm = UVDimensions[index];
		}

		public void GetFrameByTime(float curTime, float loopTime, ref Vector2 uv, ref Vector2 dm)
		{
			// With 8 frames and a 2 s loop, time 2.5 gives 1.25, which is frame 10, wrapped to 2.
			float normalTime = curTime / loopTime;		// 映射到[0,1]之间
			int i = (int)(frames.Length * normalTime);	// 当前时间对应的帧索引
			i %= frames.Length;
			uv = frames[i];
			dm = UVDimensions[i];
		}

		public Vector2[] BuildUVAnim(Vector2 start, Vector2 cellSize, int cols, int rows, int totalCells)
		{
			int n = 0;

			frames = new Vector2[totalCells];
			UVDimensions = new Vector2[totalCells];

			// Frames start at the top row: 4 rows of height 0.25 from start.y 0 put the first row
			// at 0.75. Filling then goes left to right and downward until totalCells frames exist.
			Vector2 first = new Vector2(start.x, start.y + rows * cellSize.y - cellSize.y);
			frames[0] = first;

			for (var i = 0; i < rows; i++)
			{
				for (var j = 0; j < cols && n < totalCells; ++n, ++j)
				{
					frames[n].x = first.x + cellSize.x * j;
					frames[n].y = first.y - cellSize.y * i;
					UVDimensions[n] = cellSize;
				}
			}

			return frames;
		}
	}
}
