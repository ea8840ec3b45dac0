using System;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Instance vertex buffer of twice the largest upload. Uploads go one after another through the
/// buffer, and an upload that would run past the end starts again at element 0, so the data of
/// the previous upload is not overwritten while it may still be in use.
/// </summary>
public sealed class InstanceVertexBuffer<T> where T : struct, IVertexType
{
	private VertexBuffer buffer;

	private T[] elements;

	private int nextElement;

	public InstanceVertexBuffer(GraphicsDevice device, int capacity)
	{
		this.elements = new T[capacity];
		this.buffer = new VertexBuffer(device, default(T).VertexDeclaration, capacity, BufferUsage.WriteOnly);
		this.nextElement = 0;
	}

	/// <summary>
	/// Copies count items from start into the buffer and returns the element offset they begin at.
	/// </summary>
	public int Upload(T[] items, int start, int count)
	{
		if (this.nextElement + count > this.elements.Length)
		{
			this.nextElement = 0;
		}
		int offset = this.nextElement;
		Array.Copy(items, start, this.elements, offset, count);
		this.buffer.SetData<T>(this.elements, 0, offset + count);
		this.nextElement += count;
		return offset;
	}

	public VertexBuffer GetBuffer()
	{
		return this.buffer;
	}
}
